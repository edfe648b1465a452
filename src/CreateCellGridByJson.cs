/*
 * Builds a scene at start from StreamingAssets/json.txt: for each entry of its "CellGrid" array it
 * loads the prefab named by "name" from Resources/Prefabs, creates it with the parsed position,
 * rotation and scale, puts it under this object and tints the renderers of its direct children
 * with the parsed color.
 */
using UnityEngine;
using LitJson;
using System.IO;
using System.Globalization;


public class CreateCellGridByJson : MonoBehaviour {


    void Start()
    {
        // The path is built from Application.dataPath, so it points to the project's
        // StreamingAssets folder inside the Assets directory.
        var json_path = Application.dataPath + "/StreamingAssets/json.txt";
        var streamReader = File.OpenText(json_path);
        var json_content = streamReader.ReadToEnd();

        var jsonConfig = JsonMapper.ToObject(json_content);                   //把json转成JsonData结构
        // Indexing a missing key or a non-array here throws, and the whole build stops at the
        // first bad entry.
        var map_content = jsonConfig["CellGrid"];
        for(int mapIdx = 0; mapIdx<map_content.Count;mapIdx++)
        {
            var objName = (string)map_content[mapIdx]["name"];
            var path = "Prefabs/" + objName;

            Vector3 pos = Vector3.zero;
            Vector3 rot = Vector3.zero;
            Vector3 scale = Vector3.zero;

            /*********位置*********/
            var positionData = map_content[mapIdx]["position"];
            // Each vector is the first element of an array holding x, y and z as strings; a JSON
            // number fails the string cast. float.Parse reads them with the invariant culture's
            // decimal point.
            pos.x =float.Parse((string)positionData[0]["x"], CultureInfo.InvariantCulture);
            pos.y = float.Parse((string)positionData[0]["y"], CultureInfo.InvariantCulture);
            pos.z =float.Parse((string)positionData[0]["z"], CultureInfo.InvariantCulture);
            
            /*********旋转*********/
            var rotationData = map_content[mapIdx]["rotation"];
            rot.x = float.Parse((string)rotationData[0]["x"], CultureInfo.InvariantCulture);
            rot.y = float.Parse((string)rotationData[0]["y"], CultureInfo.InvariantCulture);
            rot.z = float.Parse((string)rotationData[0]["z"], CultureInfo.InvariantCulture);
            
            /*********大小*********/
            var scaleData = map_content[mapIdx]["scale"];
            scale.x = float.Parse((string)scaleData[0]["x"], CultureInfo.InvariantCulture);
            scale.y = float.Parse((string)scaleData[0]["y"], CultureInfo.InvariantCulture);
            scale.z = float.Parse((string)scaleData[0]["z"], CultureInfo.InvariantCulture);

            /*********颜色*********/
            var colorData = map_content[mapIdx]["color"];
            // Alpha is never read from the file, so it stays at Color.white's 1.
            Color color = Color.white;
            color.r = float.Parse((string)colorData[0]["r"], CultureInfo.InvariantCulture);
            color.g = float.Parse((string)colorData[0]["g"], CultureInfo.InvariantCulture);
            color.b = float.Parse((string)colorData[0]["b"], CultureInfo.InvariantCulture);


        
            // Resources.Load returns null for an unknown name, and Instantiate then throws.
            var obj = (GameObject)Instantiate(Resources.Load(path), pos, Quaternion.Euler(rot));
            obj.name = objName;

            obj.transform.localScale = scale;
            // With worldPositionStays false, the values passed to Instantiate are kept as local
            // values, so the JSON position and rotation end up relative to this object.
            obj.transform.SetParent(transform, false);

            // Only direct children are tinted; the root object's own renderer and deeper
            // descendants keep their colors. Reading .material gives each renderer its own
            // material instance.
            for (int childIdx = 0; childIdx < obj.transform.childCount; childIdx++)
            { 
                var mm = (obj.transform.GetChild(childIdx) as Transform).GetComponent<Renderer>();
                if(mm != null)
                {
                    mm.material.color = color;
                }
            }
        }

    }
}
