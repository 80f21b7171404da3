/*
 * A command-line example that picks one of four library calls by its first argument: a tree built
 * from slash-separated paths, a comparison of two XML files, the subfolders that only one of two
 * folders holds, and a program run under a time limit. Results go to standard output, and the
 * usage text and timeouts go to standard error. The exit code is 0 on success, 1 for a missing or
 * unknown command and 2 for a timeout.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ELRIREL.Hierarchy;
using ELRIREL.Prospect.FileSystem;
using ELRIREL.Prospect.XML;
using ELRIREL.Templates.Hierarchy;

namespace ELRIRELExample
{
    static class Program
    {
        const string Usage = @"Usage: ELRIREL.Example.exe
  tree PATH...           prints the paths, their parts separated by /, as a tree
  xml FIRST SECOND       compares two XML files
  folders FIRST SECOND   prints the subfolders that only one of two folders holds
  run PROGRAM ARGS MS    prints the output of a program that must end within MS milliseconds";

        static int Main(string[] args)
        {
            // With no arguments the empty string matches no case, so control falls through to the
            // usage text.
            switch (0 < args.Length ? args[0] : "")
            {
                case "tree":
                    // Every argument after the command is a path. For "tree A/B A/C" the range
                    // holds both paths, and they share the top node A.
                    Print(Tree.Create(new List<string>(args).GetRange(1, args.Length - 1), '/'), "");
                    return 0;
                case "xml":
                    XmlDocument first = new XmlDocument(), second = new XmlDocument();
                    first.Load(args[1]);
                    second.Load(args[2]);
                    XMLHelper.Compare(first, second).Save(Console.Out);
                    Console.WriteLine();
                    return 0;
                case "folders":
                    List<string> inBoth, onlyInFirst, onlyInSecond;
                    // The boolean result and inBoth are ignored; each printed line names the
                    // folder that holds the path.
                    Directory.ComparePathes(args[1], args[2], out inBoth, out onlyInFirst, out onlyInSecond);
                    onlyInFirst.ForEach(path => Console.WriteLine("only in " + args[1] + ": " + path));
                    onlyInSecond.ForEach(path => Console.WriteLine("only in " + args[2] + ": " + path));
                    return 0;
                case "run":
                    try
                    {
                        // The third argument is the limit in milliseconds, and the output is
                        // written as returned, with no newline added.
                        Console.Write(Command.Run(args[1], args[2], int.Parse(args[3])));
                    }
                    catch (ELRIREL.Prospect.Exception.TimeoutException exc)
                    {
                        Console.Error.WriteLine(exc.Message);
                        return 2;
                    }
                    return 0;
            }
            Console.Error.WriteLine(Usage);
            return 1;
        }

        static void Print(SimpleNodeCollection<string> nodes, string indent)
        {
            // Recursion ends at a null collection, so a node whose SubNodes is null prints nothing
            // below it.
            if (null == nodes)
            {
                return;
            }
            foreach (SimpleNode<string> node in nodes)
            {
                Console.WriteLine(indent + node.Value);
                // Each level adds four spaces, so the path "A/B" prints "A" and then "    B" on
                // the next line.
                Print(node.SubNodes, indent + "    ");
            }
        }
    }
}
