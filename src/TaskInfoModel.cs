namespace UFrame.MV
{
    /// <summary>
    /// One row of TaskInfo.txt or Achievement.txt. var names the GameContextModel field counted
    /// towards num, and condition reads "&lt;field&gt; &lt;op&gt; &lt;number&gt;".
    /// </summary>
    public class TaskInfoModel
    {
        public string ID;
        public string mission_ID;
        public string var;
        public int num;
        public string description;
        public string condition;
    }
}
