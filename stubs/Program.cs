// Console start of the stand-ins in this folder (README, "Stand-ins"): the first argument names the stand-in, the rest are its options.
using System;

namespace JalvaRen.Middleware.Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "";
            string[] rest = new string[Math.Max(0, args.Length - 1)];
            Array.Copy(args, 1, rest, 0, rest.Length);
            switch (name)
            {
                case "sqlserver": return SqlServerStub.Run(rest);
                case "cloud": return CloudApiStub.Run(rest);
                default:
                    Console.Error.WriteLine("usage: JalvaRen.Middleware.Stubs.exe <stand-in> [options]");
                    return 2;
            }
        }
    }
}
