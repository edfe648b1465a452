using LitJson;

// One row of QuestionModel.txt: a quiz question and its reward.
public class QuestionClass
{
    public int ModelID { get; private set; }

    public void SetValue(JsonData data)
    {
        ModelID = (int)data["modelid"];
    }
}
