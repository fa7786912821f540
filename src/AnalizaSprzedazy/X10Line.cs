/*
 * Builds a printable line as an ordered list of text chunks, each tagged with a generator byte;
 * addLine appends at the end.
 */
using System.Collections.Generic;

namespace AnalizaSprzedazy
{
    public class X10Line
    {
        public List<lineChunk> printLine;

        public X10Line()
        {
            printLine = new List<lineChunk>();
        }

        /// <summary>
        /// Chunks are structs, so the copy gets its own list holding copied chunks.
        /// </summary>
        public X10Line(X10Line xl)
        {
            printLine = new List<lineChunk>();
            foreach (lineChunk c in xl.printLine)
            {
                printLine.Add(c);
            }
        }

        public void addLine(string s, byte gen)
        {
            lineChunk c;
            c.txt = s;
            c.generator = gen;
            printLine.Add(c);
        }

        public struct lineChunk
        {
            public string txt; public byte generator;

        }
    }
    
}
