namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Kickerプランコード
    /// </summary>
    public enum KickerPlanCode
    {
        /// <summary>
        /// Plan A
        /// </summary>
        Plan_A = 100,

        /// <summary>
        /// Plan B
        /// </summary>
        Plan_B = 200,

        /// <summary>
        /// Plan C
        /// </summary>
        Plan_C = 300,

        /// <summary>
        /// Plan D
        /// </summary>
        Plan_D = 400
    }
}
