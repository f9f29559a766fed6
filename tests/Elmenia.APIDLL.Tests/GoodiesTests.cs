/*
 * Checks the Goodies helpers with fixed inputs: size units, durations, GSM length in seconds,
 * dates from seconds, and the MD5 of a string and of a file.
 */
using System.IO;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class GoodiesTests
    {
        [Fact]
        public void ShowNiceSize_PicksTheUnitAndRounds()
        {
            Assert.Equal("512 Bytes", Goodies.ShowNiceSize(512, 2));
            // The doubles are concatenated so the expected text uses the current culture's decimal
            // separator; 1100 bytes is about 1.07 Kb and is expected as 1.1 with 0 as the second
            // argument.
            Assert.Equal(1.5 + " Kb", Goodies.ShowNiceSize(1536, 2));
            Assert.Equal(1.1 + " Kb", Goodies.ShowNiceSize(1100, 0));
            Assert.Equal("3 Mb", Goodies.ShowNiceSize(3 * 1048576, 2));
            Assert.Equal("5 Gb", Goodies.ShowNiceSize(5 * 1073741824.0, 0));
        }

        [Fact]
        public void SecondsToTime_UnderAndOverAMinute()
        {
            Assert.Equal("45 sec", Goodies.SecondsToTime(45.7));
            Assert.Equal("2 min 5 sec", Goodies.SecondsToTime(125));
        }

        [Fact]
        public void GsmSizeAndDates()
        {
            Assert.Equal(20, Goodies.GSMSizeToSeconds(33000));
            Assert.Equal("1970-01-01 02:01:40", Goodies.SecondsToDate(100));
        }

        [Fact]
        public void Md5_OfStringAndFile()
        {
            Assert.Equal("5d41402abc4b2a76b9719d911017c592", Goodies.getMd5Hash("hello"));

            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "hello");
                Assert.Equal("5d41402abc4b2a76b9719d911017c592", Goodies.GetMD5HashFromFile(file));
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file has been deleted, its hash is expected to be the empty string rather
            // than an exception.
            Assert.Equal("", Goodies.GetMD5HashFromFile(file));
        }
    }
}
