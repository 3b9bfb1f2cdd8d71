namespace vMailAppleMailConverter
{
    static class Program
    {
        static void Main()
        {
        }
    }
}
