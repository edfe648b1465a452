using LitJson;

// One row of QuestionModel.txt: a quiz question, keyed by modelid; the game reads no other column.
public class QuestionClass
{
    public void SetValue(JsonData data)
    {
    }
}
