/*
 * Empty entry point; running it does nothing.
 */
namespace DM.LISAckConnectivity
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
