namespace ExternalPropertyAttributes
{
    /// <summary>
    /// Specify the operator to use with multiple condition.
    /// </summary>
    public enum EConditionOperator
    {
        /// <summary>
        /// Use the combinaison of both conditions or restrictions (&&).
        /// </summary>
        And,

        /// <summary>
        /// Use one condition or the other or many (||).
        /// </summary>
        Or
    }
}
