/*
 * Reads the whole compressed block from the stream into a buffer, checks the header, and requires
 * the decoded size it declares to equal memSize. A loop of commands then fills the output: each
 * command copies 0 to 112 literal bytes from the input and may then repeat bytes already written,
 * from some distance back. A stop command ends the loop. Every malformed case ends in
 * InvalidDataException, and the output is returned only when exactly memSize bytes were produced;
 * _Next supplies the command bytes with a bounds check.
 */
using System;
using System.IO;

namespace GalreLia.GameAccessLayer.PackageFileReader
{
    /// <summary>
    /// Decodes the RefPack (QFS) compression that package files use for their resources.
    /// </summary>
    public static class Compression
    {
        /// <summary>
        /// Reads fileSize bytes at the stream's position and returns the memSize decoded bytes.
        /// The stream is shared by all resources, so it is left open.
        /// </summary>
        public static byte[] UncompressStream(Stream stream, int fileSize, int memSize)
        {
            // Stream.Read may return fewer bytes than asked, so the loop keeps reading until
            // fileSize bytes are in. A return of 0 means the stream ended early.
            byte[] input = new byte[fileSize];
            int read = 0;
            while (read < fileSize)
            {
                int n = stream.Read(input, read, fileSize - read);
                if (n <= 0)
                    throw new InvalidDataException("compressed resource is truncated");
                read += n;
            }

            // Byte 1 must be 0xFB; checking fileSize first keeps input[1] in range.
            if (fileSize < 2 || input[1] != 0xFB)
                throw new InvalidDataException("compressed resource has no RefPack header");

            // Flag 0x80 widens the size fields to 4 bytes, flag 0x01 puts a compressed size first.
            int sizeBytes = (input[0] & 0x80) != 0 ? 4 : 3;
            // The optional compressed size is skipped unread. Example: header 10 FB 00 00 0C has
            // neither flag, so pos is 2 and the size read below is 0x00000C = 12.
            int pos = 2 + ((input[0] & 0x01) != 0 ? sizeBytes : 0);
            // The whole size field must lie inside the input before it is read.
            if (pos + sizeBytes > fileSize)
                throw new InvalidDataException("compressed resource is truncated");
            // Sizes are big-endian: each byte shifts the earlier ones up by 8 bits. A long holds a
            // 4-byte size without turning negative.
            long size = 0;
            for (int i = 0; i < sizeBytes; i++)
                size = (size << 8) | input[pos++];
            if (size != memSize)
                throw new InvalidDataException("compressed resource has a wrong size");

            byte[] output = new byte[memSize];
            int outPos = 0;
            bool stop = false;
            while (!stop)
            {
                if (pos >= fileSize)
                    throw new InvalidDataException("compressed resource has no stop code");
                int b0 = input[pos++];
                int literal, copy = 0, distance = 0;
                // Two-byte command: 0 to 3 literals, a copy of 3 to 10 bytes, and a distance up to
                // 1024. Example: 1B 02 gives literal 3, copy ((0x1B >> 2) & 7) + 3 = 9 and
                // distance 2 + 1 = 3.
                if (b0 < 0x80)
                {
                    int b1 = _Next(input, ref pos);
                    literal = b0 & 3;
                    copy = ((b0 >> 2) & 7) + 3;
                    distance = ((b0 & 0x60) << 3) + b1 + 1;
                }
                else if (b0 < 0xC0)
                {
                    // Three-byte command: the literal count sits in the top two bits of b1, the
                    // copy is 4 to 67 bytes and the distance is up to 16384.
                    int b1 = _Next(input, ref pos);
                    int b2 = _Next(input, ref pos);
                    literal = b1 >> 6;
                    copy = (b0 & 0x3F) + 4;
                    distance = ((b1 & 0x3F) << 8) + b2 + 1;
                }
                else if (b0 < 0xE0)
                {
                    // Four-byte command: copy 5 to 1028 bytes, distance up to 131072, with bit
                    // 0x10 of b0 giving the top distance bit.
                    int b1 = _Next(input, ref pos);
                    int b2 = _Next(input, ref pos);
                    int b3 = _Next(input, ref pos);
                    literal = b0 & 3;
                    copy = ((b0 & 0x0C) << 6) + b3 + 5;
                    distance = ((b0 & 0x10) << 12) + (b1 << 8) + b2 + 1;
                }
                else if (b0 < 0xFC)
                {
                    // Literal-only command: 4 to 112 bytes in steps of 4, e.g. 0xE0 gives 4 and
                    // 0xFB gives 112; copy and distance stay 0.
                    literal = ((b0 & 0x1F) + 1) * 4;
                }
                else
                {
                    // 0xFC to 0xFF end the data after 0 to 3 final literal bytes.
                    literal = b0 & 3;
                    stop = true;
                }

                // Checks the literal run and the copy after it before anything is written, so no
                // array index below can go out of range.
                if (pos + literal > fileSize || outPos + literal + copy > memSize)
                    throw new InvalidDataException("compressed resource is corrupt");
                // Literals go out before the back-reference, so the distance counts back from the
                // output's end after them.
                Array.Copy(input, pos, output, outPos, literal);
                pos += literal;
                outPos += literal;

                // A distance larger than what has been written would read before the start of the
                // output. Literal-only and stop commands have distance 0 and always pass.
                if (distance > outPos)
                    throw new InvalidDataException("compressed resource is corrupt");
                // One byte at a time, so an overlapping copy repeats what it has just written.
                for (int i = 0; i < copy; i++, outPos++)
                    output[outPos] = output[outPos - distance];
            }

            // Stopping early would leave the tail unfilled, so a short result is rejected too.
            if (outPos != memSize)
                throw new InvalidDataException("compressed resource has a wrong size");
            return output;
        }

        /// <summary>
        /// Fetches the next command byte and fails when the input ends in the middle of a command.
        /// </summary>
        private static int _Next(byte[] input, ref int pos)
        {
            if (pos >= input.Length)
                throw new InvalidDataException("compressed resource is truncated");
            return input[pos++];
        }
    }
}
