/*
 * Maps a raw card ID to another form through a parser class that an option names and that is
 * loaded by reflection from an assembly under the install path. GetCard falls back to the input
 * when the ID is not numeric, when no parser class is set, or when parsing yields null or an empty
 * string.
 */
using System;
using System.Reflection;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Dal;

namespace PrintControl.Business
{
    public class CardBLL : AbstractBLL
    {
        public static string GetCard(string cardId)
        {
            string result = cardId;
            long originalId;
            // A non-numeric ID such as "AB12" is returned unchanged, because the parser is handed
            // a long.
            if (!long.TryParse(cardId, out originalId))
                return cardId;
            string resultDesc;
            string cardClass = OptionBLL.CardNeedExchange();
            if (!String.IsNullOrEmpty(cardClass))
            {
                TryParseCardId(cardClass, originalId, out result, out resultDesc);
                if (String.IsNullOrEmpty(result))
                    return cardId;
                else
                    return result;
            }
            return cardId;
        }

        private static void TryParseCardId(string parserClass, long originalId, out string parsedId, out string paserDescription)
        {
            try
            {
                string dllPath = Utility.GetInstallPath() + "/Avalon/bin/PrintControl.CardIdParser.dll";
                Assembly assembly = Assembly.LoadFrom(dllPath);

                Type _type = assembly.GetType(parserClass);
                // Creates the parser with its parameterless constructor, then calls its
                // ParseCardId with the long and reads its Description property.
                Object parser = _type.InvokeMember(null, BindingFlags.DeclaredOnly |
                                                      BindingFlags.Public | BindingFlags.NonPublic |
                                                      BindingFlags.Instance | BindingFlags.CreateInstance, null, null, null);
                parsedId = (string)_type.InvokeMember("ParseCardId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, parser, new object[] { originalId });
                paserDescription = (string)_type.InvokeMember("Description", BindingFlags.GetProperty, null, parser, null);
            }
            catch
            {
                // Any failure, whether loading the assembly, finding the type or invoking a
                // member, sets both outputs to null, and GetCard treats that as no mapping.
                parsedId = paserDescription = null;
            }
        }

    }
}
