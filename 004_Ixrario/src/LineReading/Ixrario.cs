/*
 * Splits a byte buffer into lines and holds helpers for text transforms. LineReader walks the
 * buffer from a saved position and returns one LineSegment per call until the data runs out.
 * TextCodec turns Base64 into UTF-16 text, which EncodedDescriptionAttribute applies once to its
 * description when it is first read.
 */
using System;

namespace LineReading
{
    internal sealed class LineReader
    {
        private byte[] data;
        private int position;

        internal LineReader(byte[] bytes)
        {
            data = bytes;
            position = 0;
        }
        /// <summary>
        /// Scans from the saved position for a newline and moves position past it. A CR before the
        /// newline is dropped, so for bytes a, \r, \n the segment has length 1 and position becomes
        /// 3. Returns null once the buffer is used up.
        /// </summary>
        internal LineSegment ReadLine()
        {
            LineSegment result = null;
            for (int index = position; index < data.Length; index++)
            {
                if (data[index] == '\n')
                {
                    int length = index - position;
                    // The length check stops an empty line from reading the byte before position,
                    // which would be index -1 when position is 0.
                    if (length > 0 && data[index - 1] == '\r')
                        length--;
                    result = new LineSegment(data, position, length);
                    position = index + 1;
                    return result;
                }
            }
            // Bytes after the last newline form a final line. An empty remainder yields null.
            if (position < data.Length)
                result = new LineSegment(data, position, data.Length - position);
            position = data.Length;
            return result;
        }
        internal int Position
        {
            get
            {
                return position;
            }
        }
    }

    /// <summary>
    /// One line of the buffer: its bytes from offset, length long, terminators left out.
    /// </summary>
    internal sealed class LineSegment
    {
        private byte[] data;
        private int offset;
        private int length;

        internal LineSegment(byte[] bytes, int offset, int length)
        {
            data = bytes;
            this.offset = offset;
            this.length = length;
        }
    }
}

namespace Localization
{
    internal class TextCodec
    {
        private static bool initialized;
        private static bool legacyPath = false;
        private static bool overLapped = false;
        private static bool sequential = false;

        internal static void SetVerbose(bool p)
        {
        }

        /// <summary>
        /// Maps each character to 255 minus its low byte, so 'A' (65) becomes char 190. The byte
        /// cast drops the higher bits of wider characters.
        /// </summary>
        internal static string InvertCharacters(string str)
        {
            string rval = "";
            int i;

            for (i = 0; i < str.Length; i++)
                rval += (char)((byte)0xFF - (byte)str[i]);

            return rval;
        }

        internal static string DecodeBase64(string s)
        {
            byte[] data = System.Convert.FromBase64String(s);
            // Reads the bytes as UTF-16 little-endian, so the Base64 must carry two bytes per
            // character.
            string decodedString = System.Text.Encoding.Unicode.GetString(data, 0, data.Length);
            return decodedString;
        }

        internal static int GetDefaultCount()
        {
            return 0;
        }

        internal static object GetDefaultValue()
        {
            return null;
        }

        internal static void ResetState()
        {
        }

    }
}

namespace Localization
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EncodedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private bool replaced;

        public EncodedDescriptionAttribute(string description)
            : base(description)
        {
        }

        public override string Description
        {
            get
            {
                // The flag limits decoding to the first read, and later reads return the stored
                // result. Decoding a second time would parse already decoded text as Base64.
                if (!replaced)
                {
                    replaced = true;
                    DescriptionValue = Localization.TextCodec.DecodeBase64(base.Description);
                }

                return base.Description;
            }
        }
    }
}
