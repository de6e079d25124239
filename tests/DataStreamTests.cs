/*
 * Writes fields with DataOutputStream and reads them back. Little-endian fields go through
 * Sdk.DataInputStream. Big-endian fields from the Reverse writers go through both DataInputStream2
 * and Sdk.DataInputStream's *2 readers. A last test checks how fixed-length strings are cut and
 * padded.
 */
using Xunit;

// Packets written by DataOutputStream and read back by both readers.
public class DataStreamTests
{
	[Fact]
	public void LittleEndianFieldsReadBackFromAnOffset()
	{
		DataOutputStream dos = new DataOutputStream();
		dos.writeByte(9);
		dos.writeShort(0x1234);
		dos.writeInt(-5);
		dos.writeLong(1L << 40);
		dos.writeFloat(1.5f);
		dos.writeString("ab", 4);
		dos.writeBool(true);

		// Offset 1 skips the leading byte 9.
		Sdk.DataInputStream din = new Sdk.DataInputStream(dos.toByteArray(), 1);
		Assert.Equal(0x1234, din.ReadShort());
		Assert.Equal(-5, din.ReadInt());
		Assert.Equal(1L << 40, din.ReadLong());
		Assert.Equal(1.5f, din.ReadFloat());
		Assert.Equal("ab", din.ReadString(4));
		// The bool takes one byte, 1 for true.
		Assert.Equal(1, din.ReadByte());
	}

	[Fact]
	public void BigEndianFieldsReadBackByBothReaders()
	{
		DataOutputStream dos = new DataOutputStream();
		dos.writeShortReverse(-2);
		dos.writeIntReverse(70000);
		dos.writeUTFReverse("中文ok");
		dos.writeFloatReverse(2.5f);
		byte[] bytes = dos.toByteArray();

		DataInputStream2 in2 = new DataInputStream2(bytes);
		Assert.Equal(-2, in2.readShort());
		Assert.Equal(70000, in2.readInt());
		Assert.Equal("中文ok", in2.readUTF());
		// Only the 4 bytes of the float remain after the string.
		Assert.Equal(4, in2.readLeftBytes().Length);

		Sdk.DataInputStream din = new Sdk.DataInputStream(bytes, 0);
		Assert.Equal(-2, din.ReadShort2());
		Assert.Equal(70000, din.ReadInt2());
		Assert.Equal("中文ok", din.readUTF());
		Assert.Equal(2.5f, din.ReadFloat2());
	}

	[Fact]
	public void FixedLengthStringIsCutOrPadded()
	{
		DataOutputStream dos = new DataOutputStream();
		dos.writeString("abcdef", 3);
		dos.writeString("x", 3);
		// abc is cut from abcdef, and x is padded with two zero bytes to its length of 3.
		Assert.Equal(new byte[] { 97, 98, 99, 120, 0, 0 }, dos.toByteArray());
	}
}
