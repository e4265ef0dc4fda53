/*
 * Loads a table of text messages once per process and returns them by integer id. The first read
 * of Instance builds the object and fills the dictionary from StARSGeneralU_2.msg. That path is
 * relative, so it is resolved against the current directory. Each non-blank line holds an id, a
 * space, then Base64 text that base64Decode turns into characters. Any failure while reading shows
 * a message box and ends the process, so Instance never hands out a partly loaded table.
 */
using System;
using System.Text;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ProfileCreator
{
    public sealed class MessageStorage
    {
        #region private_variables
        private static MessageStorage m_Instance;
        private Dictionary<int, String> m_MessageStorage = new Dictionary<int, String>();
        #endregion

        #region singleton
        private MessageStorage()
        {
        }

        public static MessageStorage Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    MessageStorage tmpMessageStorage = new MessageStorage();
                    tmpMessageStorage.LoadMessages(@"StARSGeneralU_2.msg");
                    m_Instance = tmpMessageStorage;
                }

                return m_Instance;
            }
        }
        #endregion

        /// <summary>
        /// Bytes are read as UTF-16, two bytes per character, low byte first. Text that is not
        /// valid Base64 gives "", so a bad entry is stored as an empty message and loading goes on.
        /// </summary>
        public string base64Decode(string data)
        {
            try
            {
                System.Text.UnicodeEncoding encoder = new System.Text.UnicodeEncoding();
                System.Text.Decoder decoder = encoder.GetDecoder();
                byte[] todecode_byte = Convert.FromBase64String(data);
                int charCount = decoder.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                decoder.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                String result = new String(decoded_char);
                return result;
            }
            catch
            {
                return "";
            }
        }

        private void LoadMessages(string filePath)
        {
            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    if (sr != null)
                    {
                        while (sr.Peek() >= 0)
                        {
                            string row = sr.ReadLine();
                            row = row.Trim();
                            if (row != "")
                            {
                                int n = row.IndexOf(' '); // Разделитель - пробел
                                // A row without a space is skipped. A non-numeric id, or an id
                                // that repeats an earlier one (Dictionary.Add throws), goes to the
                                // catch below and ends the process.
                                if (n != -1)
                                {
                                    int key = Convert.ToInt32(row.Substring(0, n));
                                    string value = row.Substring(n + 1);

                                    value = base64Decode(value);

                                    m_MessageStorage.Add(key, value);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Unable to load system messages");
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Unknown ids give "" instead of an exception, so callers can't tell a missing id from an
        /// entry whose text failed to decode.
        /// </summary>
        public string GetMsg(int n)
        {
            if (m_MessageStorage.ContainsKey(n))
            {
                return m_MessageStorage[n];
            }
            else
            {
                return "";
            }
        }
    }
}
