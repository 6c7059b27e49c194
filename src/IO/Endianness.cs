/*
 * Byte order choice: little endian (value zero) or big endian.
 */
using UnityEngine;

namespace ObreVik.IO
{
	public enum Endianness
	{
		LittleEndian,
		BigEndian
	}
}
