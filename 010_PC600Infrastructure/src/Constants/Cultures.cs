/*
 * Defines three culture-name string constants, for English, Spanish and Canadian French.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    public class Cultures
    {

        public const String EnglishCulture = "en-us";
        public const String SpanishCulture = "es-mx";
        public const String FrenchCanadian = "fr-CA";

    }
}
