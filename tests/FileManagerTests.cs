/*
 * Tests the file manager against variable files written in the plain header-and-data layout. The
 * tests cover turning a file or a device and data type into a ProgID, registering creator
 * documents and their icons, storing error message info, and converting a file for another device.
 * Some tests call through the TIFileManager interface and others through TIFileManagerClass.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using TIFILEMANAGERLib;
using Xunit;

public class FileManagerTests : Folder
{
    [Fact]
    public void IdentifiesAFileAndACode()
    {
        // The header gives DeviceType TI83P and DataType Program, and IdentifyFile joins these
        // with a dot to give "TI83P.Program".
        string path = WriteVariable("prog.83p1b", "PROG", "TI83P", "Program", "Disp 1");
        TIFileManager manager = new TIFileManager();

        Assert.Equal("TI83P.Program", manager.IdentifyFile(path));
        Assert.Equal("TI89.RealNum", manager.IdentifyCode(TIDEVICETYPE.TIDEVICETYPE_TI89, ti_data_types.TI_RealNum, 0));
        // The first argument, 5, appears in parentheses after the type name in the description.
        new TIFileManagerClass().GetDescription(5, TIDEVICETYPE.TIDEVICETYPE_TI83P, ti_data_types.TI_Program, out string description);
        Assert.Equal("Program (5) for TI83P", description);
    }

    [Fact]
    public void RegistersExecutesAndUnregistersACreatorDocument()
    {
        var manager = new TIFileManagerClass();
        manager.RegCreatorDoc("Creator.Doc", 0, reg_types.REGTYPE_REGISTER);

        // The document name is the ProgID with its dot turned into a space and " document" added,
        // and the exe path ends in the ProgID plus ".exe".
        Assert.Equal("Creator Doc document", manager.get_CreatorDocName("Creator.Doc"));
        Assert.EndsWith("Creator.Doc.exe", manager.get_ExePath("Creator.Doc"));
        manager.CreatorExecute("Creator.Doc", WriteVariable("doc.83p1b", "DOC", "TI83P", "Program", ""), "open");
        manager.ShowNewCreatorDocDlg(0, "Creator.Doc");
        // Running the document on a file that does not exist is expected to throw
        // FileNotFoundException or a subclass.
        Assert.ThrowsAny<FileNotFoundException>(() => manager.CreatorExecute("Creator.Doc", Path.Combine(folder, "none"), "open"));

        manager.RegCreatorDoc("Creator.Doc", 0, reg_types.REGTYPE_UNREGISTER);
        Assert.Throws<COMException>(() => manager.get_CreatorDocName("Creator.Doc"));
        // After unregistering, looking up the name throws, and unregistering the same ProgID again
        // also throws.
        Assert.Throws<COMException>(() => manager.RegCreatorDoc("Creator.Doc", 0, reg_types.REGTYPE_UNREGISTER));
    }

    [Fact]
    public void HandsOutIconsPerProgIdAndSize()
    {
        TIFileManager manager = new TIFileManager();
        manager.RegCreatorDoc("Icon.One", 0, reg_types.REGTYPE_REGISTER);
        manager.RegCreatorDoc("Icon.Two", 0, reg_types.REGTYPE_REGISTER);

        // The same ProgID and size give the same icon handle each time, while another size or
        // another ProgID gives a different one.
        int large = manager.get_LargeIcon("Icon.One");
        Assert.Equal(large, manager.get_LargeIcon("Icon.One"));
        Assert.NotEqual(large, manager.get_SmallIcon("Icon.One"));
        Assert.NotEqual(large, manager.get_TIConnectIcon("Icon.One"));
        Assert.NotEqual(large, manager.get_LargeIcon("Icon.Two"));
        Assert.Throws<COMException>(() => manager.get_SmallIcon("Icon.Never"));

        manager.GetIconLocation("Icon.One", out string iconPath, out int index);
        Assert.Equal(manager.get_ExePath("Icon.One"), iconPath);
        // REGTYPE_REGISTER_IFUNREG on a ProgID that is already registered keeps its icon index; a
        // plain REGTYPE_REGISTER gives it a new one.
        manager.RegCreatorDoc("Icon.One", 0, reg_types.REGTYPE_REGISTER_IFUNREG);
        manager.GetIconLocation("Icon.One", out _, out int kept);
        Assert.Equal(index, kept);
        manager.RegCreatorDoc("Icon.One", 0, reg_types.REGTYPE_REGISTER);
        manager.GetIconLocation("Icon.One", out _, out int renewed);
        Assert.NotEqual(index, renewed);
    }

    [Fact]
    public void GivesBackTheErrorMessageInfo()
    {
        TIFileManager manager = new TIFileManager();
        manager.PutErrMsgInfo(42, "Transfer");

        manager.GetErrMsgInfo(out int parent, out string title);
        Assert.Equal(42, parent);
        Assert.Equal("Transfer", title);
    }

    [Fact]
    public void ConvertsAFileForAnotherDevice()
    {
        string source = WriteVariable("prog.83p1b", "PROG", "TI83P", "Program", "Disp 1");
        var manager = new TIFileManagerClass();

        string converter = null;
        // The converter name is the file's ProgID with ".Converter" added.
        manager.IdentifyConverter(source, ref converter);
        Assert.Equal("TI83P.Program.Converter", converter);
        manager.ConvertThisFile(source, "CONV", TIDEVICETYPE.TIDEVICETYPE_TI84P, TIMEMORYTYPE.MEM_ARCHIVE, null, out string target, 0);

        // The target file is named from the new variable name, with the TI84P extension 84p plus
        // the same 1b suffix as the source's 83p1b.
        Assert.Equal(Path.Combine(folder, "CONV.84p1b"), target);
        Assert.Equal("TI84P.Program", manager.IdentifyFile(target));
        // The converted file keeps the data and writes the requested memory type as the last
        // header line.
        Assert.EndsWith("\nMemoryType=ARCHIVE\n\nDisp 1", File.ReadAllText(target));
        // A NULL target device is expected to throw ArgumentException.
        Assert.Throws<ArgumentException>(() => manager.ConvertThisFile(source, "CONV", TIDEVICETYPE.TIDEVICETYPE_NULL, TIMEMORYTYPE.MEM_RAM, null, out _, 0));
    }

    [Fact]
    public void RefusesAMissingFile()
    {
        TIFileManager manager = new TIFileManager();

        // A missing file is expected to throw IOException or a subclass.
        Assert.ThrowsAny<IOException>(() => manager.IdentifyFile(Path.Combine(folder, "missing.83p1b")));
    }
}
