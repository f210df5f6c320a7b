namespace BRIDATO.SQL
{
    // Column type codes that some records write into the schema-version slot of their column
    // attributes, or give as sqlType: they take the value 0, so the column is in every version.

    public enum SQlDBType
    {
        VARCHAR = 0,
        DECIMAL = 0
    }

    public enum BRINORELType
    {
        Long = 0,
        Text = 0
    }

    public static class ChampBdd
    {
        public enum TypeChampNumerique
        {
            SQLInt64 = 0
        }
    }
}
