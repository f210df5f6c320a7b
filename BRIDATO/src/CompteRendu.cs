/*
 * Collects text messages into an ordered list and joins them into one string; each instance
 * registers its list in a shared static dictionary under a sequential key, which getMem returns.
 */
namespace BRIDATO
{
    using System;
    using System.Text;
    using System.Collections.Generic;
    using System.Linq;

    public class CompteRendu
    {
        private static Dictionary<int, List<string>> zmem;
        private int memencours = 0;
        internal List<string> data;

        public CompteRendu()
        {
            if (zmem == null)
            {
                zmem = new Dictionary<int, List<String>>();
                memencours = 0;
            }
            else
            {
                // The next key is one above the highest so far, e.g. keys 0 and 1 give 2.
                memencours = zmem.Max(T => T.Key) + 1;
            }
            data = new List<string>();
            zmem.Add(memencours, data);
        }

        public void raz()
        {
            // Clearing keeps the same list object, so the dictionary entry still points to it.
            data.Clear();
        }

        public void addMessage(string message, int iordre = -1)
        {
            // -1 appends at the end; any other position must lie between 0 and Count or Insert
            // throws.
            if (iordre == -1) iordre = data.Count;
            data.Insert(iordre, message);
        }

        public int getMem()
        {
            return memencours;
        }

        public int GetNbOccurence()
        {
            return data.Count();
        }

        public string getString()
        {
            StringBuilder temp = new StringBuilder();
            foreach (string vs in data)
            {
                // Messages are joined with no separator between them.
                temp.Append(vs);
            }
            return temp.ToString();
        }

        public void concat(string prefixe, CompteRendu cpt, string suffixe)
        {
            foreach (string item in cpt.data)
            {
                // Each message of cpt is wrapped and appended in its original order.
                addMessage(prefixe + item + suffixe);
            }
        }
    }
}
