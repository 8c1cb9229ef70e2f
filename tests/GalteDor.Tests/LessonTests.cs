/*
 * Builds zip archives with SharpZipLib and checks how Utils unpacks them. A lesson's password is
 * the uppercase hex SHA-256 of a fixed salt followed by the lesson's file name, or by a master
 * code when the name is a GUID. makeZip writes each archive with the key passwordFor derives, and
 * each test reads back what Utils leaves under the personal folder TempHome made.
 */
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GalteDor.Tests;

public class LessonTests : TempHome
{
    // Writes a zip of the given entries (name, text), protected when a password is given.
    private static void makeZip(String path, String password, params (String name, String text)[] entries)
    {
        // Disposing the stream finishes the archive and closes the file, so the archive is
        // complete before any test reads it.
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
        {
            // Set before the first entry is put, so every entry is written with this password.
            zip.Password = password;
            foreach ((String name, String text) in entries)
            {
                zip.PutNextEntry(new ZipEntry(name));
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                zip.Write(bytes, 0, bytes.Length);
            }
        }
    }

    // The password a lesson's name gives, with the placeholders as they stand in Utils.
    private static String passwordFor(String code) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("PASSWORD_SALT_PLACEHOLDER" + code)));

    [Fact]
    public void LessonUnpacksBesideItselfOnceWithTheTools()
    {
        String lesson = Path.Combine(personal, "user1", "lesson1");
        Directory.CreateDirectory(Path.GetDirectoryName(lesson));
        // The file has no extension, and its name lesson1 is the code its password comes from.
        makeZip(lesson, passwordFor("lesson1"), ("index.html", "<html></html>"));

        String folder = Utils.unzipLesson(lesson);

        Assert.Equal(Path.Combine(personal, "user1", "_lesson1"), folder);
        Assert.Equal("<html></html>", File.ReadAllText(Path.Combine(folder, "index.html")));
        // The test makes no tools archive itself, yet expects personal/tools unpacked and no
        // tools.zip left behind after the call.
        Assert.True(File.Exists(Path.Combine(personal, "tools", "placeholder.txt")));
        Assert.False(File.Exists(Path.Combine(personal, "tools.zip")));

        // Already unpacked: the folder is returned as it is.
        File.Delete(Path.Combine(folder, "index.html"));
        // The deleted index.html stays missing, which shows the second call did not unpack again.
        Assert.Equal(folder, Utils.unzipLesson(lesson));
        Assert.False(File.Exists(Path.Combine(folder, "index.html")));

        // A lesson that fails to unpack (a broken download) is unpacked again once it is whole.
        String broken = Path.Combine(personal, "user1", "lesson2");
        File.WriteAllText(broken, "not a zip");
        Assert.ThrowsAny<Exception>(() => Utils.unzipLesson(broken));
        // Same file name as the broken one, so this passes only if the failed attempt left no
        // folder that counts as already unpacked.
        makeZip(broken, passwordFor("lesson2"), ("index.html", "whole"));
        Assert.Equal("whole", File.ReadAllText(Path.Combine(Utils.unzipLesson(broken), "index.html")));
    }

    [Fact]
    public void LessonNamedByGuidOpensWithTheMasterPassword()
    {
        String name = Guid.NewGuid().ToString();
        String lesson = Path.Combine(personal, name);
        // The GUID is the file name, but the password comes from the master code instead of that
        // name.
        makeZip(lesson, passwordFor("MASTER_PASSWORD_PLACEHOLDER"), ("index.html", "guid"));

        Assert.Equal("guid", File.ReadAllText(Path.Combine(Utils.unzipLesson(lesson), "index.html")));
    }

    [Fact]
    public void UnZipFilesSkipsIniAndEntriesOutsideTheFolderAndDeletesTheZip()
    {
        String zip = Path.Combine(personal, "archive.zip");
        String folder = Path.Combine(personal, "out");
        // Three cases in one archive: a nested path whose folder must be made, an .ini entry, and
        // ../outside.txt, which would land in personal itself.
        makeZip(zip, "secret", ("a/page.txt", "page"), ("settings.ini", "ini"), ("../outside.txt", "outside"));

        Utils.UnZipFiles(zip, folder, "secret", true);

        Assert.Equal("page", File.ReadAllText(Path.Combine(folder, "a", "page.txt")));
        Assert.False(File.Exists(Path.Combine(folder, "settings.ini")));
        Assert.False(File.Exists(Path.Combine(personal, "outside.txt")));
        Assert.False(File.Exists(zip));
    }

    [Fact]
    public void SaveStreamAsFileCreatesTheFolder()
    {
        String folder = Path.Combine(personal, "new", "folder");

        // Neither new nor new/folder exists yet; the returned path is the folder joined with the
        // file name.
        String path = Utils.saveStreamAsFile(folder, new MemoryStream(new byte[] { 1, 2, 3 }), "data.bin");

        Assert.Equal(Path.Combine(folder, "data.bin"), path);
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
    }
}
