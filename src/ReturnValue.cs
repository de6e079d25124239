/*
 * Holds a request result code with either text or bytes; the byte constructor marks the value
 * binary and also decodes the bytes as UTF-8 into info.
 */
using System.Text;
public class ReturnValue
{
    public static byte TYPE_STR = 0;
    public static byte TYPE_BINARY = 1;
    public int result;
    public byte dataType;

    public string info;

    public byte[] bytes;
    public ReturnValue(int result, string info)
    {
        dataType = TYPE_STR;
        this.result = result;
        this.info = info;
    }

    public ReturnValue(int result, byte[] bytes)
    {
        dataType = TYPE_BINARY;
        this.result = result;
        this.bytes = bytes;
        info = Encoding.UTF8.GetString(bytes);
    }
}
