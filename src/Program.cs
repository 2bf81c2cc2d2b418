/*
 * Walks a directory tree from the root given on the command line, groups each listed file's full
 * path by its character length, then prints the groups from shortest to longest with each length
 * shown relative to the root.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ConsoleApplication6
{
    class Program
    {
        /// <summary>
        /// Keys are full path lengths with the root included, and each list holds paths in the
        /// order the walk found them.
        /// </summary>
        Dictionary<int, List<string>> filesByPathLength = new Dictionary<int, List<string>>();

        // Folders the user may not read are skipped; hidden and system files are still listed.
        static readonly EnumerationOptions skipInaccessible = new EnumerationOptions { IgnoreInaccessible = true, AttributesToSkip = 0 };

        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage PathL {0} rootpath");
                Console.ReadLine();
                return;
            }

            var root = args[0];
            // Subtracting this from each key gives the length below the root; for example, root
            // C:\data (7) and file C:\data\a.txt (13) print as 6.
            var baseRootPathLength = root.Length;
            var program = new Program();
            program.CollectPathLengths(root);
            var sortedLengths = new List<int>(program.filesByPathLength.Keys);
            sortedLengths.Sort();
            foreach (var length in sortedLengths)
            {
                Console.WriteLine("+=+=+=+");
                Console.WriteLine("Paths with length {0}", length - baseRootPathLength);
                Console.WriteLine("+=+=+=+");

                foreach (var name in program.filesByPathLength[length])
                    Console.WriteLine(name);
            }


            Console.ReadLine();
        }

        private void CollectPathLengths(string rootPath)
        {
            // Subfolders are recursed before this folder's files are read, so deeper files land in
            // their lists first.
            var directories = Directory.GetDirectories(rootPath, "*", skipInaccessible);
            foreach (var directory in directories)
                CollectPathLengths(directory);

            var files = Directory.GetFiles(rootPath, "*", skipInaccessible);
            foreach (var file in files)
            {
                if (filesByPathLength.ContainsKey(file.Length))
                    filesByPathLength[file.Length].Add(file);

                else
                    filesByPathLength.Add(file.Length, new List<string> { file });
            }
        }
    }
}
