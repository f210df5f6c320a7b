/*
 * Console entry point that indexes the file named by the first argument, writes the word list back
 * to that same path, and prints the word count and elapsed time.
 */
using System;

namespace AlgoMotCreux
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Aucun paramètre reçu. Nom du fichier à indexer obligatoire.");
                return;
            }
            string fichierAIndexer = args[0];

            Console.WriteLine("Indexation de " + fichierAIndexer);
            Console.WriteLine("Veuillez patienter ...");
            // It is built before the stopwatch starts, so loading the stop words is not timed.
            BRIDATOPrepareTextPourIndexation indexVoca = new BRIDATOPrepareTextPourIndexation();
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            String[] mots = null;
            mots = indexVoca.getContenuPourIndexation(fichierAIndexer);
            // The output path is the input path, so the source file is overwritten with the word
            // list.
            indexVoca.exportMots(mots, fichierAIndexer);
            
            sw.Stop();
            Console.WriteLine(mots.Length.ToString() + " mots en " + sw.ElapsedMilliseconds.ToString() + " ms");
        }
    }
}
