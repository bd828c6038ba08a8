internal partial class Module1
{
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint result;
		// Zero and values with the top bit set pass through unchanged.
		if ((int)x <= 0)
		{
			result = x;
		}
		else
		{
			result = (x & 0x0000FFFFu) | 0x80070000u;
		}
		return (int)result;
	}

	// Scrambles (or restores) the low 16 bits of a value using a token-seeded
	// pseudo-random sequence; the token's high 16 bits are used as a check on restore.
	internal static unsafe bool PXScrambleInt(int* iValue, int iToken, bool bScramble)
	{
		// Seeding with the token makes restore replay the same mask sequence, so each XOR cancels
		// out.
		srand((uint)iToken);

		if (bScramble)
		{
			*iValue = *iValue | (iToken & -65536);
		}

		// A negative token gives a negative remainder, which the clamp also lifts to 2 rounds.
		int rounds = iToken % 16;
		if (rounds < 2)
		{
			rounds = 2;
		}

		for (int i = 0; i < rounds; i++)
		{
			int high = rand() << 16;
			int mask = rand() | high;
			*iValue = *iValue ^ mask;
		}

		if (!bScramble)
		{
			int value = *iValue;
			// A wrong token leaves high bits that differ from the token's.
			if (((value ^ iToken) & -65536) != 0)
			{
				return false;
			}
			*iValue = value & 0xFFFF;
		}

		return true;
	}

	internal static byte Byte(uint ui)
	{
		return (byte)ui;
	}

	// Converts '0'-'9' and 'A'-'F' to their numeric value; anything else gives 0.
	internal static int HexCharToInt(sbyte AcChar)
	{
		if (AcChar >= '0' && AcChar <= '9')
		{
			return AcChar - '0';
		}
		if (AcChar >= 'A' && AcChar <= 'F')
		{
			return AcChar - 'A' + 10;
		}
		return 0;
	}

	internal static int LimptonCalculation(int AiDecryptedLength, int AiVersion)
	{
		// For example, 10 gives 52.
		return (AiDecryptedLength + 16) * 2;
	}
}
