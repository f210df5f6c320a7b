/*
 * Declares a description generator whose INI method returns an empty string.
 */
using System;

namespace BRIDATO.BaseSyteme.Gestion
{
    public class BRIDATOBaseSystemeDescription
    {
        public String GenereDescription_INI()
        {
            return "";
        }
    }
}
