/*
 * Supplies a shared table of "program already in use" messages keyed by language type, built
 * lazily the first time the property is read. Every reader receives the same dictionary instance.
 */
namespace Rensato.Jaltetia.Common.Controls.MessageBox
{
    using System.Collections.Generic;

    using Rensato.Jaltetia.Common.Util.Localization;

    public class LanguageDictionary
    {
        /// <summary>
        /// Starts empty and is filled only through the AlreadyInUse getter, so reading the field
        /// directly before that yields no entries.
        /// </summary>
        private static Dictionary<LanguageType, string> alreadyInUse = new Dictionary<LanguageType, string>();
        public static Dictionary<LanguageType, string> AlreadyInUse {

            get
            {
                // An empty table triggers filling. Once it is filled, later reads skip this block,
                // which keeps Add from throwing on keys already present.
                if (alreadyInUse.Count == 0)
                {
                    alreadyInUse.Add(LanguageType.KR, "프로그램이 이미 실행 중 입니다.");
                    alreadyInUse.Add(LanguageType.EN, "Program is already in use.");
                    alreadyInUse.Add(LanguageType.ES, "Programa en uso.");
                    alreadyInUse.Add(LanguageType.FI, "Ohjelma on jo käytössä.");
                    alreadyInUse.Add(LanguageType.PL, "Program jest już uruchomiony.");
                    alreadyInUse.Add(LanguageType.FR, "Le programme est en cours d'utilisation.");
                    alreadyInUse.Add(LanguageType.IT, "Il programma è già in uso.");
                    alreadyInUse.Add(LanguageType.DE, "Das Programm wird bereits ausgeführt.");
                    alreadyInUse.Add(LanguageType.TR, "Program zaten kullanılıyor.");
                    alreadyInUse.Add(LanguageType.CS, "Program se již používá.");
                    alreadyInUse.Add(LanguageType.AR, "البرنامج مستخدم بالفعل.");
                    alreadyInUse.Add(LanguageType.BP, "Programa em uso.");
                    alreadyInUse.Add(LanguageType.PR, "Программа уже выполняется.");
                    alreadyInUse.Add(LanguageType.CH, "程序已在使用中。");
                    alreadyInUse.Add(LanguageType.CH_zh_Hant, "程式已在使用中。");
                }

                // The live instance is returned, so a caller that clears it causes the next read
                // to add all fifteen entries again.
                return alreadyInUse;
            }
        }
    }
}
