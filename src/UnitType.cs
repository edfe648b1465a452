/*
 * Shows a unit's short type name, looked up by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnitType : MonoBehaviour {


	public Text textType;


	public void Show(byte iType)
	{
		textType.text = Contans.arrUnitShortTypeName[iType];
	}

}
