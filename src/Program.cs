/*
 * Copies each file path listed line by line in Liste.txt into the working directory under its own
 * file name, printing progress and reporting any failed copy without stopping.
 */
using System;
using System.IO;
using System.Linq;

namespace Recup_Fichers
{
    class Program
    {
        static void Main(string[] args)
        {
            var dir = Directory.GetCurrentDirectory();
            var list = string.Format("{0}\\{1}", dir, "Liste.txt");

            Console.WriteLine(list);

            // This read sits outside the try, so a missing Liste.txt ends the program.
            string[] lignes = File.ReadAllLines(list);

            var ind = 0;
            foreach (var ligne in lignes)
            {
                try
                {
                    ind++;
                    Console.WriteLine("Fichier {0} / {1}", ind, lignes.Count());

                    var file = new FileInfo(ligne);
                    // "C:\a\b.txt" yields "<dir>\b.txt".
                    var target = string.Format("{0}\\{1}{2}", dir, Path.GetFileNameWithoutExtension(file.Name), file.Extension);
                    // Without overwrite, an existing target throws and lands in the catch.
                    File.Copy(ligne, target);
                }
                catch (Exception)
                {
                    Console.WriteLine("Copie impossible du fichier {0}", ligne);
                }
            }

            Console.WriteLine("Terminé");
        }
    }
}
