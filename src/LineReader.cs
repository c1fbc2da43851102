using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Compression; //nur mit .net 2.0 (VS 2005)

class LineReader
{
    public enum FileProcessorErrorCode
    {
        Success = 0,
        FileOpen = 1,
        FileEncoding = 2,
        ReadOrDecompress = 3,
        Processing = 4,
        LineProcessorBreak = 99
    }

    public class FileProcessorResult
    {
        public FileProcessorErrorCode ErrorCode;
        public Encoding FileEncoding = Encoding.Default; //file encoding
        public Int64 LinesProcessed;
    }

    /// <summary>
    /// Return false to stop reading; FileProcessor then returns with LineProcessorBreak.
    /// </summary>
    public delegate bool LineProcessorDelegate(string sLine, Int64 iLineNumber);

    public FileProcessorResult FileProcessor(string sFilename, Encoding encFileEncoding, bool bDetectFileEncoding, LineProcessorDelegate lpdLineProcessor)
    {
        FileProcessorResult fprReturn = new FileProcessorResult();

        FileStream fs = null;
        GZipStream gfs = null;

        int GzipCheckFlag = 0;
        int BufferSize = 1048576; //1 MB
        byte[] BufferA = new byte[BufferSize];
        int iNumRead = 0;
        int iStringStart = 0;
        // Starts at 1, not 0, so the read loop below runs even when encoding detection is skipped.
        int iStringEnd = 1; //zur WE-Erkennung nicht 0, damit mind. 1x durch die While-Schleife ausgelesen wird
        Int64 PositionCounter = 0;
        String sLine = "";
        bool bLineProcessed = false;
        int iStartByteOfText = 0; //if encoding has a byte order mark, we need it to ignore it

        try
        {
            // ErrorCode is set before each stage, so the catch block returns the stage that
            // failed.
            fprReturn.ErrorCode = FileProcessorErrorCode.FileOpen;

            // Opened with FileShare.ReadWrite so a log that the web server is still writing can be
            // read.
            fs = File.Open(sFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            BufferA = new byte[2];
            if (fs.Read(BufferA, 0, 2) == 2)
            {
                // A gzip file starts with the bytes 31 and 139.
                if (BufferA[0] == 31 && BufferA[1] == 139)
                    GzipCheckFlag = 1;
            }
            // Rewinds after the peek so the header bytes are read again.
            fs.Position = 0;
            if (GzipCheckFlag == 1)
                gfs = new GZipStream(fs, CompressionMode.Decompress, true);

            BufferA = new byte[BufferSize];

            {
                fprReturn.ErrorCode = FileProcessorErrorCode.FileEncoding;

                fprReturn.FileEncoding = encFileEncoding;
                if (bDetectFileEncoding)
                {
                    // Reading four bytes advances the decompressor, so the gzip stream is rebuilt
                    // on a rewound file and the main loop starts at the first decompressed byte.
                    if (GzipCheckFlag == 1) //if gzip is used, the directions will be messed up, so restart all over
                    {
                        iStringEnd = gfs.Read(BufferA, 0, 4);
                        gfs.Close();
                        fs.Position = 0;
                        gfs = new GZipStream(fs, CompressionMode.Decompress, true);
                    }
                    else
                    {
                        iStringEnd = fs.Read(BufferA, 0, 4);
                        fs.Position = 0;
                    }
                    if (iStringEnd >= 2)
                    {
                        if (BufferA[0] == 255 && BufferA[1] == 254)
                        {   //Unicode
                            fprReturn.FileEncoding = Encoding.Unicode;
                            iStartByteOfText = 2;
                        }
                        else if (BufferA[0] == 254 && BufferA[1] == 255)
                        {   //Unicode (Big-Endian)
                            fprReturn.FileEncoding = Encoding.BigEndianUnicode;
                            iStartByteOfText = 2;
                        }
                    }
                    if (iStringEnd >= 3)
                    {
                        if (BufferA[0] == 239 && BufferA[1] == 187 && BufferA[2] == 191)
                        {   //UTF-8
                            fprReturn.FileEncoding = Encoding.UTF8;
                            iStartByteOfText = 3;
                        }
                    }
                    if (iStringEnd == 4)
                    {
                        if (BufferA[0] == 0x2B && BufferA[1] == 0x2F && BufferA[2] == 0x76 && (BufferA[3] == 0x38 || BufferA[3] == 0x39 || BufferA[3] == 0x2B || BufferA[3] == 0x2F))
                        {   //UTF-7
                            fprReturn.FileEncoding = Encoding.UTF7;
                            iStartByteOfText = 4;
                        }
                        // Checked after the two-byte checks because FF FE also starts a UTF-32
                        // little-endian mark, so this result overrides Encoding.Unicode.
                        if (BufferA[0] == 0xFF && BufferA[1] == 0xFE && BufferA[2] == 0x00 && BufferA[3] == 0x00)
                        {   //UTF-32-LE
                            fprReturn.FileEncoding = Encoding.UTF32;
                            iStartByteOfText = 4;
                        }
                    }
                }
            }

            // The LF as the file's encoding writes it: one byte, or two in UTF-16 and four in
            // UTF-32, where a line ends only at a whole LF character. The decoder keeps a
            // character that a buffer's end splits until the rest of it is read.
            byte[] LineFeed = fprReturn.FileEncoding.GetBytes("\n");
            int iLineFeedAt = Array.IndexOf(LineFeed, (byte)10); //the LF byte's place in it
            Decoder decLine = fprReturn.FileEncoding.GetDecoder();
            char[] CharsA = new char[fprReturn.FileEncoding.GetMaxCharCount(BufferSize)];

            //fill the buffer and process
            while (iStringEnd > 0)
            {
                fprReturn.ErrorCode = FileProcessorErrorCode.ReadOrDecompress;

                if (GzipCheckFlag == 1)
                    iStringEnd = gfs.Read(BufferA, 0, BufferSize);
                else
                    iStringEnd = fs.Read(BufferA, 0, BufferSize);

                fprReturn.ErrorCode = FileProcessorErrorCode.Processing;

                iNumRead = 0;
                iStringStart = 0;
                // The byte order mark is skipped only in the first buffer.
                if (PositionCounter == 0 && iStartByteOfText > 0)
                    iStringStart = iStartByteOfText;

                // Also entered when the last read returned 0 bytes, so the text after the final LF
                // is still passed on as a line.
                while (iNumRead < iStringEnd || iStringEnd == 0)
                {
                    while (iNumRead < iStringEnd)
                    {
                        if (BufferA[iNumRead] == 10 && IsLineFeed(BufferA, iNumRead, iStringEnd, PositionCounter, LineFeed, iLineFeedAt)) //LF - line feed: new line
                        {
                            bLineProcessed = true;
                            break;
                        }
                        else
                        {
                            iNumRead++;
                        }
                    }
                    if (iStringEnd == 0) //if the file does not end with a line end marker, the last line still has to be processed
                    {
                        bLineProcessed = true;
                    }

                    // A line that spans two buffers is built up in sLine across iterations of the
                    // outer loop.
                    sLine += new String(CharsA, 0, decLine.GetChars(BufferA, iStringStart, iNumRead - iStringStart, CharsA, 0, false));
                    if (bLineProcessed)
                    {
                        if (!lpdLineProcessor(sLine, fprReturn.LinesProcessed))
                        {
                            // Returning here still runs the finally block, so the streams are
                            // closed.
                            fprReturn.ErrorCode = FileProcessorErrorCode.LineProcessorBreak;

                            return fprReturn;
                        }
                        fprReturn.LinesProcessed++;
                        sLine = "";
                        bLineProcessed = false;
                        // Drops the bytes of a big-endian LF that came before its LF byte.
                        decLine.Reset();
                    }

                    if (iStringEnd == 0)
                        break;

                    // Steps past the LF so it is not part of the next line.
                    iNumRead += LineFeed.Length - iLineFeedAt;
                    iStringStart = iNumRead;
                }

                PositionCounter += iStringEnd;
            } //while
        } //try
        catch
        {
            return fprReturn;
        }
        finally
        {
            if (gfs != null)
                try { gfs.Close(); } catch { }
            if (fs != null)
                try { fs.Close(); } catch { }
        } //finally

        fprReturn.ErrorCode = FileProcessorErrorCode.Success;
        return fprReturn;
    }

    /// <summary>
    /// True when the LF byte at iPos belongs to a whole LF character (LineFeed, whose LF byte is
    /// at iLineFeedAt) that starts on a character boundary of the text; bytes of it outside the
    /// buffer's iCount bytes are not looked at.
    /// </summary>
    private static bool IsLineFeed(byte[] Buffer, int iPos, int iCount, Int64 iBufferPosition, byte[] LineFeed, int iLineFeedAt)
    {
        int iStart = iPos - iLineFeedAt;
        if ((iBufferPosition + iStart) % LineFeed.Length != 0)
            return false;
        for (int i = 0; i < LineFeed.Length; i++)
        {
            if (iStart + i >= 0 && iStart + i < iCount && Buffer[iStart + i] != LineFeed[i])
                return false;
        }
        return true;
    }

    private List<String> priv_Lines = new List<string>();
    public List<String> ReadLines(string sFilename, Encoding encFileEncoding, bool bDetectFileEncoding)
    {
        // The same list instance is cleared and reused on every call, so an earlier result changes
        // too.
        priv_Lines.Clear();

        FileProcessorResult fprReturn = FileProcessor(sFilename, encFileEncoding, bDetectFileEncoding, ReadLines_LineProcessor);
        // Any failure or early break gives null, never a partial list.
        if (fprReturn.ErrorCode != FileProcessorErrorCode.Success)
            return null;

        return priv_Lines;
    }
    private bool ReadLines_LineProcessor(string sLine, Int64 iLineNumber)
    {
        if (sLine.Length > 0)
        {
            // Only one trailing CR is removed, which turns CRLF endings into plain lines.
            if (sLine[sLine.Length - 1] == '\r') //CR - carriage return, return
            {
                sLine = sLine.Remove(sLine.Length - 1);
            }
            // A line that held only a CR is dropped; a line that was empty from the start is still
            // added.
            if (sLine.Length == 0)
                return true;
        }
        priv_Lines.Add(sLine);
        return true;
    }
}
