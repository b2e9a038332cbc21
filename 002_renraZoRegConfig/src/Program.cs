/*
 * Checks that exactly two arguments were given, then validates the first with CheckProfile and
 * only then calls ImportExport with false and both arguments, printing a message and stopping at
 * the first failure.
 */
using System;
using renraZo.FunRegConfig;

namespace renraZo.RegConfig {

    class Program {

        static void Main(string[] args) {
            try {
                bool ok = args.Length == 2;
                if ( ! ok) {
                    Console.WriteLine("Usage: UpdateConfig Profile Image");
                    return;
                }

                ok = RegConfigUtil.CheckProfile(args[0]);
                if ( ! ok) {
                    Console.WriteLine("<<CheckProfile failed.>>");
                    return;
                }

                ok = RegConfigUtil.ImportExport(false, args[0], args[1]);
                if ( ! ok) {
                    Console.WriteLine("<<UpdateImage failed.>>");
                    return;
                }
            }
            catch (Exception ex) {
                // Exceptions from either call are printed whole, stack trace included, and do not
                // propagate.
                Console.WriteLine("<<Error: {0}>>", ex);
            }
        }
    }
}
