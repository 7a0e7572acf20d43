using System;
using System.IO;

namespace Weltetra.WSFramework.BaseInterfaces
{
    public static class PathHelper
    {
        /// <summary>
        /// Cesta k adresaru, kde sa spustil aktualny proces.
        /// </summary>
        public static string BaseDirectory
        {
            // This is the AppDomain base directory, which may differ from the process working
            // directory.
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }


        /// <summary>
        /// Z cesty urci absolutnu cestu, na zaklade toho ci je cesta relativna alebo absolutna. 
        /// </summary>
        /// <param name="path">Relativna/absolutna cesta daneho suboru</param>
        /// <returns>Vracia absolutnu cestu daneho suboru na zaklade zadaneho parametru</returns>
        public static string GetAbsolutePath(string path)
        {
            // vrati absolutnu cestu, ak aj je zadana absolutna cesta, bude vrateny v povodnom formate
            return !Path.IsPathRooted(path) ? Path.Combine(BaseDirectory, path) : path;
        }


        /// <summary>
        /// Metoda zabezpecuje normalizaciu cesty taku, aby mala totoznu syntax v operacnom systeme
        /// </summary>
        /// <param name="path">Relativna/absolutna cesta daneho suboru</param>
        /// <returns>Vracia normalizovanu cestu totozne v systeme</returns>
        public static string BasicNormalize(string path)
        {
            // Trims whitespace, converts alternate separators and removes leading and trailing
            // separators, so " /a/b/ " becomes "a\b" on Windows. A null path throws.
            return
                path.Trim().Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).
                    Trim(Path.DirectorySeparatorChar);
        }
    }
}
