/*
 * Holds one test's name, description, outcome and error text, and formats them as a block of lines
 * that Print writes to the console.
 */
using System;


namespace Common.SQLDataEntity.Test
{
    public class TestResult
    {       
        public string Name { get; set; }
        public string Description { get; set; }

        public bool IsSuccess { get; set; }
        public string ErrorMsg { get; set; }

        public TestResult()
        {
        }

        public TestResult(string n, string d)
        {
            Name = n;
            Description = d;
        }
        
        public void TestReference()
        {
        }
        public override string ToString()
        {
            // Each value goes on its own line; a null ErrorMsg formats as empty text, and
            // IsSuccess prints as True or False.
            return string.Format("-------TestName: {0}--------\nTest Status:     {1}\nError msg:       {2}\n", Name, IsSuccess, ErrorMsg);
        }

        public void Print()
        {
            Console.WriteLine(ToString());
        }
    }
}
