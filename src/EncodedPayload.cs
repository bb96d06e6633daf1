/*
 * Holds one embedded text constant and hands it out as a byte array through GetBytes.
 */
using System.Text;

internal class EncodedPayload
{
    /// <summary>
    /// A single-element array; GetBytes reads only index 0, so any entry added after it would never
    /// be returned.
    /// </summary>
    private static string[] Payloads = new string[]
    {
        "BKXbwRov/UCQ+6bAdMX4OxaIMjICMfQ1QE1O5bjjOpzQMw1/1ufV8FiL2Abjb3ZBDjbEymu9amlVQbuN+8satZeKzZ3bQB4rdMIdnNrOB19+23ubY52eqH+UI7DkDtQS3jc75f566GPMRtH0MFF7SBxc0/ztNU1LcbPH82sY0kpP1vfg/Gxd0wb+JpNFQlxEj4J1rFFFmA7G7X8Q3RpV2rFvOLKV6XzQzoDGTJdKK+nKuXjYSXHkAYpZS9YE4aZi16zOslUsXOe++v13oBXkjmiJpWJnh8s43Lf754qeZwljfMXHBUYhvgzpwVYq37btNmDiSwpHm2cc4oCuqYI1noH/MCPcRf3nIFTz/M95jxuKQxTajebbo4hf+T1e5HtyKPBRwXu+6juJPDZNXfAzcLYIRJtZh/FKIKknPqdjbmkKKwnWEB49kW/9nPZ9ARwxL83/DRh7d2xD5mQY7aHK67Yv3J68BfuHf4KxtDDlanDhlaV5C/hTbQPoXOZp8k7U/RrxcLMn+373uO/QV+Pg7o5AP51LTepyxL38En4VB/SrqlFoex6ZLelk3ykBh4DAcG11cJU40pXTgsUnQA0czyU/o38JAULL5q0ruJqmdF3x32wa49PWlEf6vrcLF7Szt9kwDy1MfN+7f/U/YwoP306N2ujavIKK+XZJqulNyXzeRpCRSRDFlYLCZPfAC7SqFKgssn1ikk/+EjimTQLbTuHO+4Xj9T4UtJVJ3yDzKHg6oGTu+9ZjJFn0oGThl3D+wyCqNAdXCkBBG5IFFtMpJLdbN/JoZxFHaX2X8maP9h5vohl/BUFShfz5kZamMELIVzt2/w8lQNGh/jdGs5zYBtVa5mAOZQIdNHyMRy8mrBGbK9VVf2Hkq/Y6S5aUdlH8y7fQrLhw72b+mJ8oUQUDmcV6e6mEtE+I/HduNHWWfQu8jWurjkzsGfKendROjy9zlR8VP/x11ot76UYxiKzekw=="
    };

    public static byte[] GetBytes()
    {
        // The text is not decoded here. Its characters are converted with Encoding.Default, whose
        // code page depends on the platform and runtime, so callers get the bytes of the encoded
        // text itself.
        byte[] key = Encoding.Default.GetBytes(Payloads[0]);
        return key;
    }
}
