/*
 * Converts a possibly multipage image file into one multipage TIFF, PDF or DCX file by calling the
 * Eztwain3 native DLL. The constructor checks that the DLL file is present and registers the
 * application title and key. Convert then sets the output format, JPEG quality and A4 page size,
 * opens the destination, lets ajoutePage load and write each source page in turn, and closes the
 * destination. Every DLL function here is static and takes no handle, so the settings and the open
 * multipage file live in the DLL for the whole process, not in an instance.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BRIDATO.Util
{
    public class BRIDATOEzTWAIN
    {
        public enum Conversion
        {
            [Description("Success")]
            Success = 0,
            [Description("The required EZTiff.dll, EZDcx.dll or EZPdf.dll failed to load.")]
            FailedToLoad = -3,
            [Description("Write error: Output device is full?")]
            WriteError = -4,
            [Description("Internal error")]
            InternalError = -5,
            [Description("Multipage file not open")]
            MultipageError = -6
        }

        /// <summary>
        /// Convert casts the return of EndMultipageFile to this enum. An int with no member here
        /// still casts and prints as its number, and the Description texts are there for display.
        /// </summary>
        public enum ConversionResult
        {
            [Description("Success")]
            Success = 0,
            [Description("The required EZTiff.dll, EZDcx.dll or EZPdf.dll failed to load.")]
            FailedToLoad = -3,
            [Description("Write error: Output device is full?")]
            WriteError = -4,
            [Description("Internal error")]
            InternalError = -5,
            [Description("Multipage file not open")]
            MultipageError = -6
        }

        /// <summary>
        /// Passed to SetMultipageFormat as an int, so each member's position (0, 1, 2) is its
        /// format code; reordering the members changes the output format.
        /// </summary>
        public enum ConversionType
        {
            MULTIPAGE_TIFF,
            MULTIPAGE_PDF,
            MULTIPAGE_DCX
        }

        /// <summary>
        /// Aliases share a value (PAPER_A4LETTER and PAPER_A4 are both 1), so ToString on such a
        /// value may return either name; 8 has no member.
        /// </summary>
        public enum PaperSize
        {
            PAPER_NONE = 0,
            PAPER_A4LETTER = 1,
            PAPER_A4 = 1,
            PAPER_B5LETTER = 2,
            PAPER_JISB5 = 2,
            PAPER_USLETTER = 3,
            PAPER_USLEGAL = 4,
            PAPER_A5 = 5,
            PAPER_B4 = 6,
            PAPER_ISOB4 = 6,
            PAPER_B6 = 7,
            PAPER_ISOB6 = 7,
            PAPER_USLEDGER = 9,
            PAPER_USEXECUTIVE = 10,
            PAPER_A3 = 11,
            PAPER_B3 = 12,
            PAPER_ISOB3 = 12,
            PAPER_A6 = 13,
            PAPER_C4 = 14,
            PAPER_C5 = 15,
            PAPER_C6 = 16,
            PAPER_4A0 = 17,
            PAPER_2A0 = 18,
            PAPER_A0 = 19,
            PAPER_A1 = 20,
            PAPER_A2 = 21,
            PAPER_A7 = 22,
            PAPER_A8 = 23,
            PAPER_A9 = 24,
            PAPER_A10 = 25,
            PAPER_ISOB0 = 26,
            PAPER_ISOB1 = 27,
            PAPER_ISOB2 = 28,
            PAPER_ISOB5 = 29,
            PAPER_ISOB7 = 30,
            PAPER_ISOB8 = 31,
            PAPER_ISOB9 = 32,
            PAPER_ISOB10 = 33,
            PAPER_JISB0 = 34,
            PAPER_JISB1 = 35,
            PAPER_JISB2 = 36,
            PAPER_JISB3 = 37,
            PAPER_JISB4 = 38,
            PAPER_JISB6 = 39,
            PAPER_JISB7 = 40,
            PAPER_JISB8 = 41,
            PAPER_JISB9 = 42,
            PAPER_JISB10 = 43,
            PAPER_C0 = 44,
            PAPER_C1 = 45,
            PAPER_C2 = 46,
            PAPER_C3 = 47,
            PAPER_C7 = 48,
            PAPER_C8 = 49,
            PAPER_C9 = 50,
            PAPER_C10 = 51,
            PAPER_USSTATEMENT = 52,
            PAPER_BUSINESSCARD = 53
        }

        /// <summary>
        /// Also used as a relative path, so the constructor's first File.Exists looks in the
        /// current working directory.
        /// </summary>
        private const string EZ_DLL = "Eztwain3.dll";
        private const string APP = "AZUR SCAN";
        private const Int32 Licence = 0;

        [DllImport("Eztwain3.dll", EntryPoint = "TWAIN_SetAppTitle", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern void SetAppTitle([MarshalAs(UnmanagedType.LPStr)] string sAppTitle);

        [DllImport("Eztwain3.dll", EntryPoint = "TWAIN_SetApplicationKey", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern void SetApplicationKey(Int32 nKey);

        [DllImport("Eztwain3.dll", EntryPoint = "TWAIN_SetMultipageFormat", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern Int32 SetMultipageFormat(Int32 nFF);

        [DllImport("Eztwain3.dll", EntryPoint = "TWAIN_SetJpegQuality", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern void SetJpegQuality(Int32 nQ);

        [DllImport("Eztwain3.dll", EntryPoint = "TWAIN_BeginMultipageFile", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern Int32 BeginMultipageFile([MarshalAs(UnmanagedType.LPStr)] string sFileName);

        [DllImport("Eztwain3.dll", EntryPoint = "DIB_GetFilePageCount", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern Int32 DIB_FilePageCount([MarshalAs(UnmanagedType.LPStr)] string sFileName);

        [DllImport("Eztwain3.dll", EntryPoint = "DIB_SelectPageToLoad", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern void DIB_SelectPageToLoad(int nPage);

        [DllImport("Eztwain3.dll", EntryPoint = "DIB_LoadFromFilename", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern IntPtr DIB_LoadFromFilename([MarshalAs(UnmanagedType.LPStr)] string sFileName);

        [DllImport("Eztwain3.dll", EntryPoint = "TWAIN_DibWritePage", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern Int32 DibWritePage(IntPtr hdib);

        [DllImport("Eztwain3.dll", EntryPoint = "TWAIN_EndMultipageFile", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern Int32 EndMultipageFile();

        [DllImport("Eztwain3.dll", EntryPoint = "DIB_Free", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern void DIB_Free(IntPtr hdib);

        [DllImport("Eztwain3.dll", EntryPoint = "PDF_SelectPageSize", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern bool SelectPageSize(Int32 nPaper);




        /// <summary>
        /// The DLL is looked for in the current working directory and in the application folder.
        /// </summary>
        public BRIDATOEzTWAIN()
        {
            // The check only looks for the file and does not load it; a DLL that is present but
            // cannot be loaded fails at the first call below instead.
            if (!File.Exists(EZ_DLL) && !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, EZ_DLL)))
            {
                throw new BRIDATOException("La ressource Eztwain3.dll est inexistant!");
            }
            // Title and key are set once per instance, before any conversion call reaches the DLL.
            SetAppTitle(APP);
            SetApplicationKey(Licence);
        }

        /// <summary>
        /// Writes every page of src into dest in the chosen multipage format at A4 size; every
        /// failure is rethrown as BRIDATOException with a PDF message, whatever the type.
        /// </summary>
        public ConversionResult Convert(FileInfo src, FileInfo dest, int iQuality, ConversionType type)
        {
            try
            {
                // Bounds the quality: 150 becomes 100 and -5 becomes 1, while -1 and values from 0
                // to 100 pass through unchanged.
                if (iQuality < -1) iQuality = 1;
                if (iQuality > 100) iQuality = 100;

                //si src n'existe pas alors on leve une exception
                if (!src.Exists) throw new BRIDATOException("Le fichier " + src.Name + " est inexistant ou inaccessible.");

                // Format, quality and page size are set in the DLL before BeginMultipageFile opens
                // the destination, and the cast relies on the ConversionType order.
                SetMultipageFormat((int)type);
                SetJpegQuality(iQuality);
                SelectPageSize((int)PaperSize.PAPER_A4);
                int iret = BeginMultipageFile(dest.FullName);
                // A non-zero return means the destination was not opened, and no page is written.
                if (iret != 0)
                {
                    throw new BRIDATOException("Erreur lors de la conversion du fichier " + dest.Name + " en PDF.");
                }
                try
                {
                    ajoutePage(src);
                }
                catch
                {
                    // If a page fails, the multipage file is ended before the exception is thrown.
                    EndMultipageFile();
                    throw new BRIDATOException("Erreur lors de la conversion du fichier " + dest.Name + " en PDF.");
                }
                // On success the native return code becomes the result. dest.Refresh reloads the
                // cached FileInfo so that Exists and Length describe the file just written.
                ConversionResult r = (ConversionResult)EndMultipageFile();
                dest.Refresh();
                return r;
            }
            catch
            {
                // This catch also gets the source-missing, open and page errors thrown inside this
                // method, so their file-specific messages are replaced by this one.
                throw new BRIDATOException("Erreur lors de la conversion du fichier " + dest.Name + " en PDF.");
            }
        }

        /// <summary>
        /// Copies every page of the file into the open multipage output. Pages are zero-based, so a
        /// three-page TIFF selects 0, 1 and 2; a count of zero or less skips the loop and writes
        /// nothing.
        /// </summary>
        private void ajoutePage(FileInfo page)
        {
            int count = DIB_FilePageCount(page.FullName);
            for (int i = 0; i < count; i++)
            {
                //Load page
                DIB_SelectPageToLoad(i);
                // DIB_SelectPageToLoad has to come first, because it chooses which page this load
                // reads.
                IntPtr hDIB = DIB_LoadFromFilename(page.FullName);
                // A failed load throws after the earlier pages were already written; Convert's
                // catch then ends the multipage file.
                if (hDIB == IntPtr.Zero)
                {
                    throw new BRIDATOException("Erreur lors de l'ajout du fichier.");
                }
                DibWritePage(hDIB);
                // Each DIB is freed right after it is written, so only one page is held in memory
                // at a time.
                DIB_Free(hDIB);
            }
        }
    }
}
