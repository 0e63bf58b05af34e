using System;
using System.Globalization;
using System.Linq;
using UFrame.MV;

/// <summary>
/// The current mission's tasks and the evaluation of task and achievement conditions.
/// </summary>
public class AIContext
{
    private static AIContext instance;

    public static AIContext Instance
    {
        get { return instance ?? (instance = new AIContext()); }
    }

    public bool FinishGame;

    public TaskInfoModel Task1
    {
        get { return Task(0); }
    }

    public TaskInfoModel Task2
    {
        get { return Task(1); }
    }

    public TaskInfoModel Task3
    {
        get { return Task(2); }
    }

    /// <summary>
    /// The index-th task of the current mission, in table order, or null if it has fewer.
    /// </summary>
    private TaskInfoModel Task(int index)
    {
        return StaticDataManager.Instance.TaskInfo.Data
            .Where(e => e.mission_ID == GameContextModel.Instance.current_mission_ID)
            .ElementAtOrDefault(index);
    }

    /// <summary>
    /// Evaluates "&lt;GameContextModel field&gt; &lt;op&gt; &lt;number&gt;" with op one of &gt;=, &gt;, &lt;=, &lt;, ==;
    /// e.g. "player_level >= 2". Any other op gives false.
    /// </summary>
    public bool compile(string condition)
    {
        string[] parts = condition.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        double value = Convert.ToDouble(GameContextModel.Instance.GetFieldValueByName<object>(parts[0]));
        double number = double.Parse(parts[2], CultureInfo.InvariantCulture);
        switch (parts[1])
        {
            case ">=":
                return value >= number;
            case ">":
                return value > number;
            case "<=":
                return value <= number;
            case "<":
                return value < number;
            case "==":
                return value == number;
            default:
                return false;
        }
    }
}
