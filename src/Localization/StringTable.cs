/*
 * Holds the program's 24 command-line switches and messages as one masked UTF-8 byte array and
 * hands them out on demand. The static constructor unmasks the whole array in place. Each getter
 * then returns its cached string from DecodedStrings or, on first use, calls Decode with a fixed
 * slot index, byte offset and byte count. Decoded values are stored back, so later calls skip the
 * UTF-8 conversion.
 */
using System.Text;

namespace Localization {
	class StringTable {
		/// <summary>
		/// Once the static constructor has run, this array holds the unmasked bytes, and Decode
		/// reads them as they are.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// One slot for each getter, indices 0 to 23; null means not yet decoded. A new getter
		/// needs a larger array in the constructor.
		/// </summary>
		internal static string[] DecodedStrings;
		/// <summary>
		/// Offset and count are byte positions, not character positions, so each range must start
		/// and end on UTF-8 character boundaries and lie inside the array. A range past the end
		/// makes GetString throw. The result is stored in slot index before it is returned.
		/// </summary>
		static string Decode(int index, int offset, int count) {
			string value = Encoding.UTF8.GetString(EncodedBytes, offset, count);
			DecodedStrings[index] = value;

			return value;
		}

		/// <summary>
		/// The runtime runs this before any member is first used, so no getter can see masked
		/// bytes.
		/// </summary>
		static StringTable() {
			DecodedStrings = new string[24];

			EncodedBytes = new byte[] {209, 214, 133, 134, 145, 128, 196, 200, 206, 211, 143, 215, 137, 209, 193, 215, 201, 210, 215, 215, 145, 218, 147, 216, 196, 210, 220, 158, 233, 197,
				209, 216, 229, 255, 237, 111, 2, 8, 105, 35, 24, 96, 1, 20, 101, 5, 8, 102, 27, 4, 123, 26, 9, 124, 31, 48, 113, 16, 23, 114, 21, 60, 119, 22, 125, 8, 107, 68,
				13, 109, 92, 14, 97, 74, 3, 98, 70, 4, 101, 105, 18, 93, 115, 26, 127, 91, 31, 124, 121, 16, 114, 123, 21, 118, 74, 22, 75, 80, 43, 75, 93, 44, 76, 79, 33, 64,
				87, 34, 69, 110, 39, 71, 106, 56, 90, 125, 61, 92, 111, 62, 83, 125, 56, 123, 123, 52, 85, 106, 194, 149, 148, 202, 175, 144, 207, 172, 137, 198, 132, 144, 192,
				178, 179, 198, 187, 172, 219, 184, 128, 220, 189, 170, 209, 178, 175, 210, 182, 181, 215, 182, 157, 232, 139, 160, 237, 141, 188, 238, 128, 167, 227, 130, 181,
				228, 133, 171, 249, 152, 136, 250, 157, 163, 255, 159, 170, 240, 147, 182, 245, 148, 167, 246, 235, 231, 142, 196, 205, 140, 237, 250, 129, 226, 228, 130, 231,
				236, 135, 228, 211, 152, 249, 255, 157, 254, 247, 158, 242, 242, 149, 206, 243, 159, 210, 244, 169, 202, 226, 170, 205, 218, 175, 207, 227, 160, 194, 229, 165,
				196, 239, 166, 219, 215, 187, 216, 220, 188, 222, 214, 177, 210, 219, 178, 215, 254, 183, 212, 44, 72, 41, 34, 73, 13, 22, 69, 8, 46, 67, 32, 49, 68, 37, 3, 89,
				58, 55, 90, 63, 31, 95, 60, 39, 80, 49, 53, 85, 55, 54, 191, 254, 238, 229, 249, 160, 253, 232, 255, 97, 0, 23, 98, 5, 42, 103, 7, 42, 120, 27, 48, 125, 28, 60,
				126, 19, 61, 117, 63, 9, 127, 53, 25, 14, 83, 69, 10, 111, 68, 15, 111, 74, 0, 99, 72, 5, 100, 88, 6, 123, 119, 31, 96, 68, 24, 104, 98, 17, 114, 103, 18, 119,
				73, 23, 116, 93, 40, 73, 86, 45, 79, 78, 46, 65, 84, 35, 66, 107, 36, 70, 117, 57, 88, 113, 58, 93, 127, 63, 92, 94, 52, 101, 83, 50, 109, 82, 54, 171, 188, 203,
				168, 144, 204, 173, 186, 193, 162, 191, 194, 166, 165, 192, 152, 175, 216, 185, 178, 221, 189, 145, 222, 177, 143, 211, 179, 164, 210, 177, 144, 239, 129, 147,
				234, 143, 152, 239, 140, 164, 231, 184, 138, 229, 134, 145, 230, 155, 159, 251, 153, 156, 252, 159, 138, 241, 144, 189, 242, 149, 144, 247, 150, 193, 75, 62, 12,
				28, 65, 136, 208, 221, 128, 225, 229, 128, 241, 221, 95, 90, 11, 27, 22, 16, 12, 19, 17, 23, 83, 43, 146, 245, 224, 151, 246, 231, 168, 203, 206, 173, 204, 231,
				174, 193, 214, 163, 195, 231, 164, 198, 225, 185, 216, 243, 4, 126, 4, 180, 232, 229, 182, 219, 196, 176, 206, 214, 176, 22, 62, 78, 60, 30, 242, 140, 141, 141,
				156, 128, 66, 39, 25, 71, 36, 37, 88, 57, 22, 158, 144, 212, 216, 222, 195, 185, 82, 55, 36, 87, 52, 36, 111, 53, 54, 109, 14, 8, 107, 20, 58, 99, 0, 45, 110, 18,
				39, 121, 26, 1, 122, 28, 20, 127, 30, 51, 112, 19, 18, 117, 21, 47, 118, 105, 87, 11, 107, 86, 12, 110, 127, 10, 66, 72, 6, 66, 93, 7, 100, 109, 24, 121, 71, 29,
				126, 101, 30, 114, 113, 208, 209, 141, 215, 175, 135, 174, 185, 249, 148, 238, 148, 190, 169, 176, 241, 157, 239, 232, 233, 228, 184, 250, 128, 48, 108, 105, 58,
				87, 72, 52, 74, 82, 52, 106, 66, 50, 64, 154, 118, 34, 202, 174, 175, 37, 36, 43, 197, 172, 166, 195, 137, 190, 198, 187, 172, 219, 184, 161, 220, 191, 170, 209,
				176, 157, 210, 181, 176, 215, 182, 161, 232, 139, 158, 237, 140, 161, 238, 128, 179, 227, 130, 175, 228, 135, 165, 249, 153, 138, 250, 159, 134, 255, 156, 171,
				240, 145, 183, 243, 152, 150, 242, 239, 204, 139, 232, 249, 140, 237, 203, 135, 205, 255, 137, 199, 235, 135, 228, 237, 152, 249, 199, 157, 254, 229, 158, 242,
				241, 80, 81, 91, 87, 47, 144, 194, 214, 174, 213, 209, 172, 207, 218, 161, 192, 237, 162, 197, 192, 167, 198, 241, 184, 219, 204, 189, 221, 253, 190, 208, 247,
				179, 210, 253, 10, 93, 182, 40, 15, 75, 42, 29, 76, 46, 18, 65, 32, 9, 66, 36, 8, 71, 38, 60, 88, 58, 26, 93, 60, 42, 94, 49, 17, 83, 50, 10, 84, 55, 60, 105, 10,
				47, 97, 59, 56, 105, 6, 23, 96, 1, 22, 101, 6, 58, 102, 27, 2, 123, 25, 28, 191, 188, 178, 247, 179, 203, 114, 21, 0, 119, 22, 71, 8, 106, 89, 13, 108, 69, 14, 97,
				67, 6, 119, 97, 186, 237, 3, 118, 124, 29, 87, 100, 28, 125, 106, 17, 114, 111, 23, 96, 112, 23, 119, 88, 46, 102, 86, 38, 110, 64, 46, 67, 84, 35, 64, 120, 36,
				69, 92, 57, 91, 90, 249, 254, 240, 170, 212, 219, 48, 83, 65, 53, 84, 104, 54, 168, 147, 203, 170, 137, 204, 175, 158, 196, 160, 165, 196, 134, 150, 199, 167,
				168, 211, 153, 145, 217, 155, 134, 222, 179, 164, 211, 176, 136, 212, 181, 172, 233, 139, 138, 41, 46, 236, 143, 156, 225, 128, 169, 226, 133, 166, 231, 134, 166,
				248, 154, 166, 253, 158, 182, 254, 147, 132, 25, 24, 240, 191, 141, 243, 208, 253, 141, 236, 203, 138, 230, 246, 129, 226, 235, 130, 228, 238, 135, 230, 237,
				152, 251, 212, 157, 253, 204, 158, 241, 218, 147, 242, 214, 148, 246, 231, 175, 196, 222, 172, 240, 216, 175, 204, 213, 160, 193, 231, 163, 233, 219, 173, 251,
				215, 187, 216, 201, 188, 221, 227, 177, 210, 201, 178, 214, 213};

			// Each byte is XORed with its own array index and with 170. Because the mask depends
			// on the absolute position, inserting, removing or moving bytes means re-masking every
			// byte after the change. The cast keeps only the low 8 bits: at index 300 the mask is
			// 300 ^ 170 = 390, applied as 134.
			for (int index = 0; index < EncodedBytes.Length; index++) {
				EncodedBytes[index] = (byte) (EncodedBytes[index] ^ index ^ 170);
			}
		}
		/// <summary>
		/// Byte ranges lie back to back: each getter's offset is the previous offset plus its
		/// count. For example, GetHelpSwitch takes bytes 3 and 4, and GetLongHelpSwitch takes the
		/// five bytes 5 to 9. Changing one length shifts every later offset.
		/// </summary>
		public static string GetRunSwitch() => DecodedStrings[0] ?? Decode(0, 0, 1);
		public static string GetListSeparator() => DecodedStrings[1] ?? Decode(1, 1, 1);
		public static string GetInteractiveSwitch() => DecodedStrings[2] ?? Decode(2, 2, 1);
		public static string GetHelpSwitch() => DecodedStrings[3] ?? Decode(3, 3, 2);
		public static string GetLongHelpSwitch() => DecodedStrings[4] ?? Decode(4, 5, 5);
		public static string GetVersionSwitch() => DecodedStrings[5] ?? Decode(5, 10, 2);
		public static string GetLongVersionSwitch() => DecodedStrings[6] ?? Decode(6, 12, 8);
		public static string GetFileSwitch() => DecodedStrings[7] ?? Decode(7, 20, 2);
		public static string GetLongFileSwitch() => DecodedStrings[8] ?? Decode(8, 22, 5);
		public static string GetStdinName() => DecodedStrings[9] ?? Decode(9, 27, 0);
		public static string GetDebugSwitch() => DecodedStrings[10] ?? Decode(10, 27, 8);
		public static string GetFileNotFoundMessage() => DecodedStrings[11] ?? Decode(11, 35, 69);
		/// <summary>
		/// This is the longest range, at 184 bytes; Program puts it in front of a TypeLoadException
		/// message.
		/// </summary>
		public static string GetLoadErrorPrefix() => DecodedStrings[12] ?? Decode(12, 104, 184);
		/// <summary>
		/// Program joins this name to the executable's directory to form the FullPath used for
		/// inline code.
		/// </summary>
		public static string GetMainFileName() => DecodedStrings[13] ?? Decode(13, 288, 8);
		public static string GetRuntimeErrorMessage() => DecodedStrings[14] ?? Decode(14, 296, 63);
		public static string GetPressKeyMessage() => DecodedStrings[15] ?? Decode(15, 359, 78);
		public static string GetVersionPrefix() => DecodedStrings[16] ?? Decode(16, 437, 17);
		public static string GetUsageHeader() => DecodedStrings[17] ?? Decode(17, 454, 64);
		public static string GetUsageRunLine() => DecodedStrings[18] ?? Decode(18, 518, 84);
		public static string GetUsageInteractiveLine() => DecodedStrings[19] ?? Decode(19, 602, 128);
		public static string GetUsageDebugLine() => DecodedStrings[20] ?? Decode(20, 730, 91);
		public static string GetUsageStdinLine() => DecodedStrings[21] ?? Decode(21, 821, 62);
		public static string GetUsageVersionLine() => DecodedStrings[22] ?? Decode(22, 883, 48);
		/// <summary>
		/// This last range ends at byte 1022 (931 + 91), so the array must be at least that long.
		/// </summary>
		public static string GetUsageExampleLine() => DecodedStrings[23] ?? Decode(23, 931, 91);
	}
}
