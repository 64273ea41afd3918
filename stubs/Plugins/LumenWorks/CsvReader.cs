// LumenWorks CSV stand-in: LumenWorks.Framework.IO.Csv.CsvReader, the CSV reader, with the members CSVHelper
// calls. It reads as the library does by default: ',' between fields, '"' quotes ("" is a quote inside
// them), lines starting with '#' and empty lines skipped, unquoted values trimmed, and a record whose
// field count differs from the first one refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader : IDisposable
    {
        TextReader m_Reader;
        readonly bool m_HasHeaders;
        string[] m_Headers;
        string[] m_Fields;
        string[] m_Pending;
        int m_FieldCount = -1;
        int m_Line;

        public CsvReader(TextReader reader, bool hasHeaders)
        {
            m_Reader = reader;
            m_HasHeaders = hasHeaders;
        }

        public int FieldCount
        {
            get
            {
                EnsureInitialized();
                return m_FieldCount;
            }
        }

        public string[] GetFieldHeaders()
        {
            EnsureInitialized();
            return m_Headers;
        }

        public string this[int field]
        {
            get { return m_Fields[field]; }
        }

        // Moves to the next record; false at the end of the text.
        public bool ReadNextRecord()
        {
            EnsureInitialized();
            string[] fields = m_Pending ?? ReadRecord();
            m_Pending = null;
            if (fields == null)
            {
                return false;
            }
            if (fields.Length != m_FieldCount)
            {
                throw new InvalidDataException(string.Format("The CSV record at line {0} has {1} fields, where {2} are expected.", m_Line, fields.Length, m_FieldCount));
            }
            m_Fields = fields;
            return true;
        }

        // The first record gives the field count; without headers it is also the first data record.
        void EnsureInitialized()
        {
            if (m_FieldCount >= 0)
            {
                return;
            }
            string[] first = ReadRecord();
            m_FieldCount = first == null ? 0 : first.Length;
            m_Headers = m_HasHeaders && first != null ? first : new string[0];
            m_Pending = m_HasHeaders ? null : first;
        }

        // One record, or null at the end of the text.
        string[] ReadRecord()
        {
            int next = m_Reader.Peek();
            while (next == '#' || next == '\r' || next == '\n')
            {
                m_Reader.ReadLine();
                m_Line++;
                next = m_Reader.Peek();
            }
            if (next == -1)
            {
                return null;
            }
            m_Line++;
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            bool wasQuoted = false;
            while (true)
            {
                int c = m_Reader.Read();
                if (quoted)
                {
                    if (c == -1)
                    {
                        throw new InvalidDataException("A quoted CSV field is not closed at line " + m_Line + ".");
                    }
                    if (c == '"')
                    {
                        if (m_Reader.Peek() == '"')
                        {
                            m_Reader.Read();
                            sb.Append('"');
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        sb.Append((char)c);
                    }
                }
                else if (c == '"' && sb.ToString().Trim().Length == 0 && !wasQuoted)
                {
                    sb.Length = 0;
                    quoted = true;
                    wasQuoted = true;
                }
                else if (c == ',' || c == '\n' || c == '\r' || c == -1)
                {
                    fields.Add(wasQuoted ? sb.ToString() : sb.ToString().Trim());
                    sb.Length = 0;
                    wasQuoted = false;
                    if (c == '\r' && m_Reader.Peek() == '\n')
                    {
                        m_Reader.Read();
                    }
                    if (c != ',')
                    {
                        return fields.ToArray();
                    }
                }
                else if (!wasQuoted)
                {
                    sb.Append((char)c);
                }
            }
        }

        public void Dispose()
        {
            m_Reader = null;
        }
    }
}
