namespace ZallaTec.Clases
{
    /// <summary>
    /// A column of an employee import file: the field it holds and its index in each line.
    /// </summary>
    public class EmployeeDataPositions
    {
        public EmployeeDataEnum Name { get; set; }

        public int Position { get; set; }
    }
}
