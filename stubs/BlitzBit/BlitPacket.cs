// Stand-in for the BlitzBit library: a payload of int32s, strings and byte arrays, each with its count.
using System;
using System.Collections.Generic;
using System.Text;

namespace BlitzBit;

public class BlitPacket
{
    List<byte> bytes = new List<byte>();
    int pointer = 0;

    public BlitPacket()
    {
    }
    public BlitPacket(byte[] data)
    {
        bytes.AddRange(data);
    }

    public void Add(int value)
    {
        bytes.AddRange(BitConverter.GetBytes(value));
    }
    public void Add(string value)
    {
        Add(Encoding.UTF8.GetBytes(value));
    }
    public void Add(byte[] value)
    {
        Add(value.Length);
        bytes.AddRange(value);
    }
    public byte[] ToArray()
    {
        return bytes.ToArray();
    }

    public int GetInt32()
    {
        return BitConverter.ToInt32(Take(4));
    }
    public string GetString()
    {
        return Encoding.UTF8.GetString(GetByteArray());
    }
    public byte[] GetByteArray()
    {
        return Take(GetInt32());
    }
    byte[] Take(int count)
    {
        pointer += count;
        return bytes.GetRange(pointer - count, count).ToArray();
    }
}
