using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace DP_STBL_Editor
{
    public class FileInputOutput
    {
        /// <summary>
        /// Used to determine the language used within the MessageBoxes.
        /// </summary>
        private static string _language;

        /// <summary>
        /// Sets a local variable that references the main form's current language.
        /// </summary>
        public static void SetLanguage(string language) => _language = language;

        /// <summary>
        /// Loads a binary format .stbl file and returns a dictionary.
        /// Once the data is returned it is up to the calling function to do something with it.
        /// </summary>
        public static Dictionary<MergeType, Object> LoadStblFile(string filename)
        {
            Dictionary<MergeType, Object> retval = new Dictionary<MergeType, object>();
            Dictionary<uint, string> loadData = new Dictionary<uint, string>();

            // Reads one version-5 table. Every rejection shows a message and returns an empty
            // dictionary, so callers must check for the Update key rather than assume it exists.
            // Apart from the duplicate-ID prompt, the only key this method ever adds is Update.
            using (BinaryReader br = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
            {
                //Header
                string validationCheck = new string(br.ReadChars(4));       //"STBL"
                if (validationCheck != "STBL")
                {
                    // Not a valid format to be an STBL File
                    MessageBox.Show(GetLocalizedText("MessageStblError"));
                    return retval;
                }
                byte version = br.ReadByte();
                if (version != 0x05)
                {
                    // Not the supported version of STBL files (5)
                    MessageBox.Show(GetLocalizedText("MessageS4StblError"));
                    return retval;
                }
                SkipBytes(br, 2);       //Boolean and reserved
                uint numEntries = br.ReadUInt32();   //Amount of entries
                
                SkipBytes(br, 6);       //2 blank bytes followed by length (length not required for reading)
                // Header layout: "STBL"(4), version(1), 2 skipped, entry count(4), 6 skipped, data
                // length(4), which gives 21 bytes. The data length covers only each string's bytes
                // plus its flag byte. For example, "Hi" and "Yes" give (2+1)+(3+1) = 7.
                uint dataLength = br.ReadUInt32();
                //Expected Header Length = 5 + 2 + 4 + 6 + 4 = 21 bytes

                int strByteLength = 0;      //To Check with Data Length
                for (int i = 0; i < numEntries; i++)
                {
                    //Data Blocks
                    uint instanceID = br.ReadUInt32();      //InstanceID
                    SkipBytes(br, 1);                       //Flag (8)
                    ushort stringLength = br.ReadUInt16();  //Length of Text String (16)

                    // The length field counts UTF-8 bytes, not characters, so a multi-byte
                    // character makes it larger than the string's Length.
                    string textString = Encoding.UTF8.GetString(br.ReadBytes(stringLength));
                    // The 4-byte InstanceID and 2-byte length field are left out, so this total
                    // mirrors the one WriteSTBLFile stores.
                    strByteLength += stringLength + 1; //StringLength (UInt16) + the 1 byte flag
                    
                    //May have a duplicate InstanceID entry - Check for this first
                    if (loadData.ContainsKey(instanceID))
                    {
                        // A duplicate entry is still counted toward strByteLength above, so the
                        // length check below still passes. The first string read for the ID is the
                        // one kept.
                        string id = "0x" + instanceID.ToString("X");
                        MessageBox.Show($"A duplicate InstanceID is present in the STBL!\nThis is something that the mod author will have to decide which string should be using that Instance ID.\n\n{id} \"{loadData[instanceID]}\"\n{id} \"{textString}\"\n\nOnly the first string will be loaded for this InstanceID!", "Duplicate InstanceID Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        loadData.Add(instanceID, textString);
                }

                //Verify the amount of data read from the file starting at byte 21 matches the length in the header
                if (strByteLength != dataLength)
                {
                    // Something went wrong with the reading of the file, exit the read and we will not do anything with the file
                    MessageBox.Show(GetLocalizedText("MessageFileReadError")); 
                    // A mismatch discards every entry already read. The caller gets nothing rather
                    // than a partial table.
                    return retval;
                }
                retval.Add(MergeType.Update, loadData);
                return retval;
            }
        }

        // Saving data is only going to be in Binary Format. No need for XML saving this data as the end result.
        public static void WriteSTBLFile(string fileName, Dictionary<uint, string> saveData)
        {
            //Header:
            byte[] validation = Encoding.UTF8.GetBytes("STBL");      //"STBL"
            byte version = 0x05;
            byte entryFlag = 0x00;
            // Written four times. The first is the 2 bytes after the version, and the next three
            // form the 6 bytes before the data length.
            ushort boolAndReserved = 0x0000;
            
            //Data
            uint dataLength = 0;
            Dictionary<uint, ushort> stringLengths = new Dictionary<uint, ushort>();
            foreach (KeyValuePair<uint, string> item in saveData)
            {
                stringLengths.Add(item.Key, (ushort)Encoding.UTF8.GetByteCount(item.Value));
                // The data length that LoadStblFile compares against: UTF-8 bytes plus one flag
                // byte per entry.
                dataLength += stringLengths[item.Key] + 1U;   //+1 = Flag of 0x00
            }
            
            // FileMode.Create truncates an existing file, so a failure partway through leaves a
            // partial file.
            using (BinaryWriter bw = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                bw.Write(validation);
                bw.Write(version);
                bw.Write(boolAndReserved);
                bw.Write((uint)saveData.Count);
                bw.Write(boolAndReserved);              //0x0000
                bw.Write(boolAndReserved);              //0x0000
                bw.Write(boolAndReserved);              //0x0000
                bw.Write(dataLength);
                foreach (KeyValuePair<uint, string> item in saveData)
                {
                    bw.Write(item.Key);                 //InstanceID of string
                    bw.Write(entryFlag);                //Entry Flag
                    bw.Write(stringLengths[item.Key]);  //Length of string
                    // A BinaryWriter built without an encoding writes chars as UTF-8, so the bytes
                    // written here match the count taken with Encoding.UTF8 above.
                    bw.Write(item.Value.ToCharArray()); //String to save
                }
            }
        }

        /// <summary>
        /// Reads in a BinaryReader and skips a desired amount of bytes.
        /// </summary>
        private static void SkipBytes(BinaryReader br, int byteCount) => br.BaseStream.Seek(byteCount, SeekOrigin.Current);
        
        
        /// <summary>
        /// Exports a .stbl file into an .xml format.
        /// </summary>
        public static void ExportToXML(string fileName, Dictionary<uint, string> exportData)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Newlines inside attribute values are written as character references. Without this,
            // XML attribute normalisation would turn them into spaces when the file is read back.
            settings.NewLineHandling = NewLineHandling.Entitize;
            
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("StblData");
                writer.WriteStartElement("TextStringDefinitions");

                foreach (KeyValuePair<uint, string> item in exportData)
                {
                    writer.WriteStartElement("TextStringDefinition");
                    // ImportFromXML parses this attribute as base 16, so the two must stay in
                    // step.
                    writer.WriteAttributeString("InstanceID", Tools.GetHexStringForUint32(item.Key));
                    writer.WriteAttributeString("TextString", item.Value);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();               
                writer.WriteEndElement();     
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Imports an .xml file of InstanceID and TextString data for the STBL resource.
        /// </summary>
        /// <param name="fileName">The defined filename structure.</param>
        /// <param name="bypass_messagebox">Used mainly for conversions as we want the entire data set regardless if there is data or not (to create an empty table)</param>
        /// <returns>A dictionary with updated or deleted (dictionary of InstanceID, string)</returns>
        public static Dictionary<MergeType, Object> ImportFromXML(string fileName, bool bypass_messagebox = false)
        {
            Dictionary<MergeType, Object> retval = new Dictionary<MergeType, object>();
            Dictionary<uint, string> newData = new Dictionary<uint, string>();
            List<uint> deleteData = new List<uint>();
            int successes = 0, deletions = 0, errors = 0;

            using (XmlReader xmlReader = XmlReader.Create(fileName))
            {
                // Elements are matched by name at any depth. Anything other than
                // TextStringDefinition and DeleteInstanceID is ignored.
                while (xmlReader.Read())
                {
                    if (xmlReader.IsStartElement())
                    {
                        switch (xmlReader.Name)
                        {
                            case "TextStringDefinition":
                                {
                                    string attr = xmlReader.GetAttribute("InstanceID");
                                    uint newInstanceID = 0;
                                    try
                                    {
                                        newInstanceID = Convert.ToUInt32(attr, 16);
                                        string newString = xmlReader.GetAttribute("TextString");
                                        // A repeated InstanceID makes Add throw. It is counted as
                                        // an error and the first string is kept.
                                        newData.Add(newInstanceID, newString);
                                        successes++;
                                    }
                                    catch (Exception) { errors++; }
                                }
                                break;
                            case "DeleteInstanceID":
                                {
                                    string attr = xmlReader.GetAttribute("InstanceID");
                                    uint deleteInstanceID = 0;
                                    try
                                    {
                                        deleteInstanceID = Convert.ToUInt32(attr, 16);
                                        // Deletions are kept as a list, so a repeated ID appears
                                        // more than once.
                                        deleteData.Add(deleteInstanceID);
                                        deletions++;
                                    }
                                    catch (Exception) { errors++; }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                // The bypass only suppresses the messages. With no data the returned dictionary is
                // empty either way.
                if (!bypass_messagebox)
                {
                    if (newData.Count < 1 && deleteData.Count < 1)
                    {
                        //If the defined validation check fails, exit out!
                        if (errors > 0) MessageBox.Show(GetLocalizedText("MessageNoDataImportError"));
                        else MessageBox.Show(GetLocalizedText("MessageEmptyImportError"));
                        return retval;
                    }
                    else if (errors > 0) MessageBox.Show(string.Format(GetLocalizedText("MessageImportWithError"), (successes + deletions), errors));
                    else MessageBox.Show(string.Format(GetLocalizedText("MessageImportSuccess"), (successes + deletions)));
                }

                // A key is only added when its collection has entries, so an import holding only
                // deletions has no Update key.
                if (newData.Count > 0) retval.Add(MergeType.Update, newData);
                if (deleteData.Count > 0) retval.Add(MergeType.Delete, deleteData);
                return retval;
            }
        }

        /// <summary>
        /// Compares a currently edited file against a 'baseline' .stbl file. Any differences are written to a .xml file with following criteria:
        /// 1) Any mismatching string's will just be written to an update command
        /// 2) Any StringKeys defined in the current but not in the loaded .stbl will be written as a delete command
        /// 3) Any StringKeys defined in the loaded .stbl but not in the current will be written as an update command
        /// </summary>
        /// <param name="currentData">The current Instance ID and Text String dictionary.</param>
        /// <param name="stblFilename">The .stbl filename to compare against.</param>
        /// <param name="xmlFilename">The .xml filename to store the difference data.</param>
        public static void CreateXmlDifferenceForStblComparisons(Dictionary<uint, string> currentData, string stblFilename, string xmlFilename)
        {
            Dictionary<uint, string> compareData;
            // LoadStblFile already shows its own message on a bad file, so the user also sees the
            // empty-compare message after it.
            Dictionary<MergeType, Object> data = LoadStblFile(stblFilename);
            if (!data.ContainsKey(MergeType.Update) || ((Dictionary<uint, string>)data[MergeType.Update]).Count < 1)
            {   //If there wasn't any valid .stbl file data loaded...
                MessageBox.Show(string.Format(GetLocalizedText("MessageCompareEmptyError"), Path.GetFileName(stblFilename)));
                return;
            }
            else
                compareData = (Dictionary<uint, string>)data[MergeType.Update];

            //Lookup the mismatching, new and deleted StringKeys
            Dictionary<uint, string> differentKeys = compareData.Where(x => currentData.ContainsKey(x.Key) && x.Value != currentData[x.Key]).ToDictionary(x => x.Key, x => x.Value);  //Mismatching Keys
            // Update entries carry the baseline's strings, so importing this XML into the current
            // table reproduces the baseline. For example, baseline {1:"A", 2:"B"} against current
            // {1:"X", 3:"C"} gives update 1="A", update 2="B", delete 3.
            Dictionary<uint, string> newKeys = compareData.Where(x => !currentData.ContainsKey(x.Key)).ToDictionary(x => x.Key, x => x.Value);                                  //New Keys
            Dictionary<uint, string> delKeys = currentData.Where(x => !compareData.ContainsKey(x.Key)).ToDictionary(x => x.Key, x => x.Value);

            //Create the file to save to the harddrive
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineHandling = NewLineHandling.Entitize;

            using (XmlWriter writer = XmlWriter.Create(xmlFilename, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("StblData");
                // Same element structure as ExportToXML, so ImportFromXML can read the result.
                writer.WriteStartElement("TextStringDefinitions");

                //Write the mismatching strings first
                foreach (KeyValuePair<uint, string> item in differentKeys)
                {
                    writer.WriteStartElement("TextStringDefinition");
                    writer.WriteAttributeString("InstanceID", Tools.GetHexStringForUint32(item.Key));
                    writer.WriteAttributeString("TextString", item.Value);
                    writer.WriteEndElement();
                }

                //Write the new keys next
                foreach (KeyValuePair<uint, string> item in newKeys)
                {
                    writer.WriteStartElement("TextStringDefinition");
                    writer.WriteAttributeString("InstanceID", Tools.GetHexStringForUint32(item.Key));
                    writer.WriteAttributeString("TextString", item.Value);
                    writer.WriteEndElement();
                }

                //Write the deleted items last
                foreach (KeyValuePair<uint, string> item in delKeys)
                {
                    writer.WriteStartElement("DeleteInstanceID");
                    writer.WriteAttributeString("InstanceID", Tools.GetHexStringForUint32(item.Key));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            string comparisonSuccessText = string.Format(GetLocalizedText("MessageCompareSuccess"), differentKeys.Count, newKeys.Count, delKeys.Count);
            // The localized text marks line breaks with "||".
            comparisonSuccessText = comparisonSuccessText.Replace("||", Environment.NewLine);
            MessageBox.Show(comparisonSuccessText, "Comparison XML Created");
        }

        /// <summary>
        /// Converts an .xml file to a .txt format with a forum defined table structure. 
        /// The following is defined in this format:
        /// 1) All InstanceID defined values in XML will be defined in a [table][/table] property.
        /// 2) All renamed entries (in the .xml in the [TextStringDefinition] tags) will be defined with the InstanceID and TextString value defined in columns 1 and 2 (defined by a division character string)
        /// </summary>
        /// <param name="xmlFilename">The XML filename that contains all of the data.</param>
        /// <param name="txtFilename">The new TXT filename that will contain all the proper data.</param>
        public static bool ConvertXmlToForumTableStructure(string xmlFilename, string txtFilename)
        {
            // The bypass keeps ImportFromXML from showing its import messages. Delete entries are
            // dropped here and only updates reach the table.
            Dictionary<MergeType, Object> data = ImportFromXML(xmlFilename, true);
            Dictionary<uint, string> updateData = new Dictionary<uint, string>();            
            if (data.ContainsKey(MergeType.Update)) updateData = (Dictionary<uint, string>)data[MergeType.Update];         
            if (updateData.Count < 1)
            {   //If there wasn't any data to load...
                MessageBox.Show(GetLocalizedText("MessageConvertXmlEmptyError"));
                return false;
            }

            List<string> listToWrite = new List<string>();
            listToWrite.Add("[Table]");
            // This header row must stay identical, ignoring case, to the one
            // ConvertForumTableStructureToXml skips.
            listToWrite.Add("Instance ID || Text String || Translated Text String");
            
            //Write all the updated (new) Instance ID and TextString Values
            foreach (KeyValuePair<uint, string> item in updateData)
            {
                // The third column is left empty for the translator. The reverse conversion reads
                // only the ID and the text after the second "||".
                listToWrite.Add(string.Format("{0} || {1} || ", Tools.GetHexStringForUint32(item.Key), item.Value));
            }

            listToWrite.Add("[/Table]");
            // Both directions use UTF-8, the encoding of the table's own strings, so no text is lost
            // to the system's code page.
            File.WriteAllLines(txtFilename, listToWrite, Encoding.UTF8);
            return true;
        }

        /// <summary>
        /// Reverts a forum table structure containing .txt file into a .xml file. The forum table structure can contain comments
        /// outside of the defining [table] and [/table] tags and will exclude those from loading. The table's only columns that will
        /// be loaded are the instanceid column and the translatedString column. Any data in these columns that don't compile correctly
        /// will just be ignored entirely.
        /// </summary>
        /// <param name="txtFilename">The input .txt filename that contains the table data.</param>
        /// <param name="xmlFilename">The output .xml filename to store the STBL data.</param>
        public static bool ConvertForumTableStructureToXml(string txtFilename, string xmlFilename)
        {
            Dictionary<uint, string> loadedData = new Dictionary<uint, string>();
            List<string> tableData = File.ReadAllLines(txtFilename, Encoding.UTF8).ToList();
            if (tableData.Count < 1)
            {   //If there wasn't any data to load...
                MessageBox.Show(GetLocalizedText("MessageConvertTxtEmptyError"));
                return false;
            }

            foreach (string line in tableData)
            {
                // Comment lines outside the table fall through to the checks below and are dropped
                // because they lack "||" or a hex ID.
                if (line.Equals("[Table]", StringComparison.OrdinalIgnoreCase) || line.Equals("[/Table]", StringComparison.OrdinalIgnoreCase) || 
                    line.Equals("Instance ID || Text String || Translated Text String", StringComparison.OrdinalIgnoreCase))
                    continue;       //Ignore!

                int firstDiv = line.IndexOf("||");
                if (firstDiv < 0) continue;     //Nothing valid found on this line...

                uint instanceID = 0;
                try
                {   //See if this is a valid InstanceID
                    instanceID = Convert.ToUInt32(line.Substring(0, firstDiv).TrimEnd(), 16);
                }
                catch (Exception) { continue; }     //Not a valid InstanceID as hex!

                // With no second "||", IndexOf gives -1 and this becomes 1. For example, "1A2B ||
                // text" has firstDiv 5, so 1 < 5 and the line is skipped.
                int secondDiv = line.IndexOf("||", firstDiv + 2) + 2;
                if (secondDiv < firstDiv) continue;     //Something wrong with the data, lets not import it (just got to diagnose the issue if it happens).
                // Keeps the translated column with trailing spaces and pipes removed, so "0x1 ||
                // Hello || Bonjour ||" gives "Bonjour". An untranslated row loads as an empty
                // string.
                string textString = line.Substring(secondDiv).TrimEnd(' ', '|').TrimStart();
                // A repeated InstanceID is skipped, so the first row's text is kept, as when a
                // table is loaded.
                if (!loadedData.ContainsKey(instanceID))
                    loadedData.Add(instanceID, textString);
            }

            if (loadedData.Count < 1)
            {   //If there wasn't any valid data to load...
                MessageBox.Show(GetLocalizedText("MessageConvertXmlEmptyError"));
                return false;
            }
            else ExportToXML(xmlFilename, loadedData);  //We should have just enough data so lets export this to the .xml file
            return true;
        }


        /// <summary>
        /// Returns a localized text string.
        /// </summary>
        private static string GetLocalizedText(string textKey)
        {
            return Settings.Instance.GetLocalizedText(_language, textKey);
        }

        /// <summary>
        /// Used to help define what to do with the returning dictionary value from the LoadStblFile method.
        /// </summary>
        public enum MergeType
        {
            /// <summary>
            /// An Update value is a Dictionary&lt;uint, string&gt;. A Delete value is a
            /// List&lt;uint&gt;.
            /// </summary>
            Update,  //ex. Add or modify entry
            Delete,  //ex. Delete string key
        }
    }
}
