/*
 * Parses INI-style text into a map from section name to key/value strings, lets callers read and
 * write typed values, and turns the map back into text or UTF-8 bytes. Load strips a leading UTF-8
 * byte order mark, decodes the bytes and hands the text to LoadStr. LoadStr replaces any earlier
 * contents. The getters return the caller's default when nothing is loaded, the section or key is
 * absent, or the text fails to parse. The setters create the map and any section on demand, so
 * they work before any load.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace Utilities
{
    public class ConfFileReader
    {
        /// <summary>
        /// Maps each section name to that section's key/value pairs. It stays null until LoadStr or
        /// SetString runs. Pairs that appear before any header are stored under string.Empty.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_mapLines;

        public ConfFileReader()
        {

        }

        public void LoadStr(string strContent)
        {
            // The map is cleared on reload, so a second load replaces the first one's pairs
            // instead of merging with them.
            if (null == m_mapLines)
            {
                m_mapLines = new Dictionary<string, Dictionary<string, string>>();
            }
            else
            {
                m_mapLines.Clear();
            }

            StringReader strReader = new StringReader(strContent);
            string strLine = strReader.ReadLine();
            string strLastSection = string.Empty;
            while (null != strLine)
            {
                // The comment test runs before Trim, so only a '#' in the first column marks a
                // comment line.
                if (string.Empty != strLine && '#' != strLine[0])
                {
                    strLine = strLine.Trim();

                    // A header needs at least one character between the brackets, so "[]" is not a
                    // header. Its name is trimmed, so "[ net ]" becomes section "net".
                    if (strLine.Length > 2
                        && '[' == strLine[0]
                        && ']' == strLine[strLine.Length - 1]
                        )
                    {
                        strLastSection = strLine.Substring(1, strLine.Length - 2);
                        strLastSection = strLastSection.Trim();
                    }
                    else
                    {
                        // The line splits on the first '=', so "url=a=b" gives key "url" and value
                        // "a=b".
                        int nIndexOfEq = strLine.IndexOf("=");
                        if (-1 == nIndexOfEq)
                        {
                            Debug.Log("conf in bad format: " + strLine);
                        }
                        else
                        {
                            // A section is only created when its first valid pair arrives, so a
                            // header with no pairs leaves no entry.
                            if (false == m_mapLines.ContainsKey(strLastSection))
                            {
                                m_mapLines.Add(strLastSection, new Dictionary<string, string>());
                            }

                            string strK = strLine.Substring(0, nIndexOfEq).Trim();
                            string strV = strLine.Substring(nIndexOfEq + 1).Trim();
                            // For a key repeated in one section, the first occurrence wins and
                            // later ones are ignored.
                            if (false == m_mapLines[strLastSection].ContainsKey(strK))
                            {
                                m_mapLines[strLastSection].Add(strK, strV);
                            }
                        }
                    }
                }
                strLine = strReader.ReadLine();
            }
        }

        public void Load(byte[] bytes)
        {
            // Without this step the decoded text would begin with U+FEFF, and a header on the
            // first line would no longer start with '['.
            bytes = GetBytesWithoutUTF8Bom(bytes);

            string strContent = System.Text.Encoding.UTF8.GetString(bytes);
            LoadStr(strContent);
        }

        /// <summary>
        /// Writes each section as a "[name]" line followed by its "key=value" lines, each ending in
        /// '\n', in the dictionaries' enumeration order.
        /// </summary>
        public string GetSerialString()
        {
            System.Text.StringBuilder serialBuilder = new System.Text.StringBuilder();
            foreach (string section in m_mapLines.Keys)
            {
                serialBuilder.AppendFormat("[{0}]\n", section);
                Dictionary<string, string> curSectionDic = m_mapLines[section];
                foreach (string key in curSectionDic.Keys)
                {
                    serialBuilder.AppendFormat("{0}={1}\n", key, curSectionDic[key]);
                }
            }

            return serialBuilder.ToString();
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes emits no byte order mark, and Load accepts input with or without
        /// one.
        /// </summary>
        public byte[] GetSerialBytes()
        {
            string strMsg = GetSerialString();

            byte[] msg = System.Text.Encoding.UTF8.GetBytes(strMsg);

            return msg;
        }

        /// <summary>
        /// The array is stripped only when it is longer than three bytes, so a buffer holding just
        /// the three mark bytes comes back unchanged. When nothing is stripped, the same array
        /// instance is returned; otherwise a shorter copy is made.
        /// </summary>
        public static byte[] GetBytesWithoutUTF8Bom(byte[] ori_bytes)
        {
            byte[] msg = null;
            if (ori_bytes.Length > 3
                && 0xEF == ori_bytes[0]
                && 0xBB == ori_bytes[1]
                && 0xBF == ori_bytes[2]
                )
            {
                msg = new byte[ori_bytes.Length - 3];
                Array.Copy(ori_bytes, 3, msg, 0, msg.Length);
            }
            else
            {
                msg = ori_bytes;
            }

            return msg;
        }

        public string GetString(string section, string k, string dfValue)
        {
            if (null != m_mapLines
                && m_mapLines.ContainsKey(section)
                && m_mapLines[section].ContainsKey(k)
                )
            {
                return m_mapLines[section][k];
            }
            else
            {
                return dfValue;
            }
        }
        public void SetString(string section, string k, string v)
        {
            if (null == m_mapLines)
            {
                m_mapLines = new Dictionary<string, Dictionary<string, string>>();
            }

            Dictionary<string, string> pv = null;
            if (!m_mapLines.TryGetValue(section, out pv))
            {
                pv = new Dictionary<string, string>();
                m_mapLines.Add(section, pv);
            }
            // This adds the key or overwrites it, unlike LoadStr, where the first duplicate wins.
            if (!pv.ContainsKey(k))
            {
                pv.Add(k, v);
            }
            else
            {
                pv[k] = v;
            }
        }

        public int GetInt(string section, string k, int dfValue)
        {
            if (null != m_mapLines
                && m_mapLines.ContainsKey(section)
                && m_mapLines[section].ContainsKey(k)
                )
            {
                int nRet = -1;
                // Text that is not a whole number, such as "3.5" or "12abc", yields dfValue.
                if (int.TryParse(m_mapLines[section][k], out nRet))
                {
                    return nRet;
                }
                else
                {
                    return dfValue;
                }
            }
            else
            {
                return dfValue;
            }
        }
        public void SetInt(string section, string k, int v)
        {
            // Stores the decimal text of v, which GetInt parses back.
            SetString(section, k, v + "");
        }

        public float GetFloat(string section, string k, float dfValue)
        {
            if (null != m_mapLines
                && m_mapLines.ContainsKey(section)
                && m_mapLines[section].ContainsKey(k)
                )
            {
                float f = -1;
                // AllowTrailingSign accepts forms like "1.5-"; the decimal separator is always '.',
                // whatever the device's culture.
                if (float.TryParse(m_mapLines[section][k], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowTrailingSign, System.Globalization.CultureInfo.InvariantCulture, out f))
                {
                    return f;
                }
                else
                {
                    return dfValue;
                }
            }
            else
            {
                return dfValue;
            }
        }
        /// <summary>
        /// Stores a float with three decimals, e.g. 2.5 becomes "2.500", with '.' whatever the
        /// culture.
        /// </summary>
        public void SetInt(string section, string k, float v)
        {
            // GetFloat reads this back, so 1.23456 stored here returns as 1.235.
            SetString(section, k, v.ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
