/*
 * Tests the variable class on files, on a device link and on a caller's stream. Loaded writes a
 * TI83P program file and loads it without taking a file lock. The tests then cover saving and
 * loading files, the header fields, sending and receiving, name checks and fixes, conversions
 * between types and strings, copying, the locks and the IVarData properties. MemorySeqStream lets
 * a test supply its own stream and read back what was written.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using NordeRio;
using TIFILEMANAGERLib;
using Xunit;
using TIMEMORYTYPE = NordeRio.TIMEMORYTYPE;
using ti_data_types = NordeRio.ti_data_types;

public class VarExTests : Folder
{
    TIVarExClass Loaded(string name = "PROG", string data = "Disp 1")
    {
        var variable = new TIVarExClass();
        // The .src extension does not stop loading; the final 0 takes no file lock, so other tests
        // can open the same file.
        variable.LoadFromFile(WriteVariable(name + ".src", name, "TI83P", "Program", data), 0);
        return variable;
    }

    /// <summary>A stream that the caller supplies, over memory.</summary>
    public sealed class MemorySeqStream : ISeqStream
    {
        public readonly MemoryStream Bytes = new MemoryStream();
        /// <summary>
        /// Read returns as many bytes as remain in memory, and 0 at the end; Write always reports
        /// all cb bytes as written.
        /// </summary>
        public void Read(byte[] pv, uint cb, out uint pcbRead) => pcbRead = (uint)Bytes.Read(pv, 0, (int)cb);
        public void Write(byte[] pv, uint cb, out uint pcbWritten) { Bytes.Write(pv, 0, (int)cb); pcbWritten = cb; }
    }

    [Fact]
    public void SavesAndLoadsAFile()
    {
        var saved = Loaded();
        // bAppendExt 1 adds the extension, so "saved" becomes saved.83p1b; bLockFile 0 leaves the
        // file unlocked.
        saved.SaveToFile(Path.Combine(folder, "saved"), 1, 0);
        string path = ((IVarData)saved).FileName;
        Assert.Equal(Path.Combine(folder, "saved.83p1b"), path);

        var loaded = new TIVarExClass();
        loaded.LoadFromFile(path, 0);
        loaded.GetInfoInsideFile(path, out string name, out TIDEVICETYPE device, out ti_data_types type);
        Assert.Equal(("PROG", TIDEVICETYPE.TIDEVICETYPE_TI83P, ti_data_types.TI_Program), (name, device, type));
        Assert.Equal("PROG", ((IVarData)loaded).VarName);
        // VarSize is the length of the data, the 6 bytes of "Disp 1".
        Assert.Equal(6, ((IVarData)loaded).VarSize);
        Assert.EndsWith("\n\nDisp 1", File.ReadAllText(path));
        Assert.Equal("TI83P.Program", new TIFileManagerClass().IdentifyFile(path));
    }

    [Fact]
    public void ReadsAndSetsTheFieldsInAFile()
    {
        string path = WriteVariable("fields.83p1b", "PROG", "TI83P", "Program", "Disp 1");
        var variable = new TIVarExClass();
        object names = new[] { "VarName", "Comment" }, values = new[] { "OTHER", "made here" };
        int count = 2;

        // VarName is overwritten in place and Comment is added at the end, so the file then holds
        // 5 fields in that order and keeps its data.
        variable.SetFieldsInFile(path, ref names, ref values, ref count);
        variable.GetFieldsFromFile(path, out object readNames, out object readValues, out int elements);

        Assert.Equal(5, elements);
        Assert.Equal(new[] { "VarName", "DeviceType", "DataType", "MemoryType", "Comment" }, (string[])readNames);
        Assert.Equal(new[] { "OTHER", "TI83P", "Program", "RAM", "made here" }, (string[])readValues);
        Assert.EndsWith("\n\nDisp 1", File.ReadAllText(path));
    }

    [Fact]
    public void SendsToAndLoadsFromADeviceOverALink()
    {
        var sent = Loaded();
        // The link is named "USB:7", and the second variable reaches the same device by giving
        // "USB" and "7" as strings.
        sent.AdviseStream(ti_stream_types.TI_USB, "7");
        sent.SendToDevice("SENT");
        sent.SendKey("{ENTER}");

        var received = new TIVarExClass();
        received.AdviseStream2("USB", "7");
        received.LoadFromDevice("SENT", ti_data_types.TI_Program);
        Assert.Equal("SENT", ((IVarData)received).VarName);
        Assert.Equal(6, ((IVarData)received).VarSize);
        // A variable of the right name but the wrong data type is expected to throw
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => received.LoadFromDevice("SENT", ti_data_types.TI_RealNum));

        string tag = "mine";
        // The calculator name is the link name, the directory lists what was sent, and the tag
        // passed in comes back unchanged.
        received.GetStatus(out string calculator, out int free, out object directory, out int elements, ref tag);
        Assert.Equal("USB:7", calculator);
        Assert.Equal(new[] { "SENT" }, (string[])directory);
        Assert.Equal(1, elements);
        Assert.Equal("mine", tag);
        // Sending another 6-byte variable lowers the free memory by 6.
        sent.SendToDevice("MORE");
        received.GetStatus(out _, out int less, out _, out _, ref tag);
        Assert.Equal(free - 6, less);
    }

    [Fact]
    public void MovesAVariableThroughACallersStream()
    {
        var stream = new MemorySeqStream();
        var sent = Loaded(data: "Disp 2");
        sent.SetStream(stream);
        // With no name given, the variable is sent under its own name, PROG.
        sent.SendToDevice();

        // The stream is rewound, so the receiving variable reads from the first byte written.
        stream.Bytes.Position = 0;
        var received = new TIVarExClass();
        received.SetStream(stream);
        received.LoadFromDevice();
        Assert.Equal("PROG", ((IVarData)received).VarName);
        received.SaveToFile(Path.Combine(folder, "streamed"), 1, 0);
        Assert.EndsWith("\n\nDisp 2", File.ReadAllText(Path.Combine(folder, "streamed.83p1b")));
    }

    [Fact]
    public void RefusesADeviceTransferWithNoLink()
    {
        var variable = Loaded();

        // Without AdviseStream or SetStream, both directions are expected to throw
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => variable.SendToDevice());
        Assert.Throws<ArgumentException>(() => variable.LoadFromDevice("PROG"));
    }

    [Fact]
    public void ValidatesNames()
    {
        var variable = new TIVarExClass();
        string valid = "ABC1", empty = "", made = "1 x!";

        variable.IsVarNameValid(ti_data_types.TI_Program, ref valid);
        Assert.Throws<ArgumentException>(() => variable.IsVarNameValid(ti_data_types.TI_Program, ref empty));
        // "1 x!" keeps only "1x", which starts with a digit, so "V" is put in front, giving "V1x",
        // which then passes IsVarNameValid.
        variable.ValidateVarName(ti_data_types.TI_Program, TIDEVICETYPE.TIDEVICETYPE_TI83P, ref made);
        Assert.Equal("V1x", made);
        variable.IsVarNameValid(ti_data_types.TI_Program, ref made);
        // The underscores are dropped, leaving AVERYLONGNAME, which is cut to its first eight
        // characters, AVERYLON.
        string longName = "A_VERY_LONG_NAME";
        ((IVarData)variable).ValidateVarName(ref longName);
        Assert.Equal("AVERYLON", longName);
    }

    [Fact]
    public void ConvertsTypesAndDevicesToStringsAndExtensions()
    {
        var variable = new TIVarExClass();

        Assert.Equal("Program", variable.GetStringFromDataType(ti_data_types.TI_Program));
        Assert.Equal(ti_data_types.TI_RealList, variable.GetDataTypeFromString("RealList"));
        Assert.Equal("TI89T", variable.GetStringFromDeviceType(TIDEVICETYPE.TIDEVICETYPE_TI89T));
        Assert.Equal(TIDEVICETYPE.TIDEVICETYPE_V200, variable.GetDeviceTypeFromString("V200"));
        variable.SetDeviceTypeFromString("TI84P");
        Assert.Equal(TIDEVICETYPE.TIDEVICETYPE_TI84P, ((IVarData)variable).DeviceType);
        Assert.Throws<ArgumentException>(() => variable.GetDataTypeFromString("Spreadsheet"));
        Assert.Throws<ArgumentException>(() => variable.SetDeviceTypeFromString("TI99"));

        // The extension is the device name without "TI", in lower case, followed by the data type
        // as two hex digits.
        Assert.Equal("83p1b", variable.GetDataTypeExtension(ti_data_types.TI_Program, TIDEVICETYPE.TIDEVICETYPE_TI83P));
        Assert.Equal("8920", variable.GetDataTypeExtension(ti_data_types.TI_RealNum, TIDEVICETYPE.TIDEVICETYPE_TI89));
        // This uses the TI84P device set above and the data type of a new variable, which gives
        // the 00 suffix.
        Assert.Equal("84p00", ((IVarData)variable).GetDataTypeExtension());
        Assert.NotEqual(Guid.Empty, variable.GetLinkCLSIDFromDeviceType(TIDEVICETYPE.TIDEVICETYPE_TI84P));
        Assert.Throws<ArgumentException>(() => variable.GetLinkCLSIDFromDeviceType(TIDEVICETYPE.TIDEVICETYPE_NULL));
    }

    [Fact]
    public void CopiesIntoAnotherVariable()
    {
        // The interface is constructed directly, and Copy fills its name, device type and data.
        TIVarEx target = new TIVarEx();

        Loaded().Copy(target);

        Assert.Equal("PROG", ((IVarData)target).VarName);
        Assert.Equal(TIDEVICETYPE.TIDEVICETYPE_TI83P, ((IVarData)target).DeviceType);
        Assert.Equal(6, ((IVarData)target).VarSize);
    }

    [Fact]
    public void LockedVariablesAndFilesRefuseChanges()
    {
        var variable = Loaded();
        var data = (IVarData)variable;
        // While locked, the variable refuses a new name and refuses to be the target of a Copy,
        // both with COMException.
        variable.LockVar();
        Assert.Throws<COMException>(() => data.VarName = "OTHER");
        Assert.Throws<COMException>(() => new TIVarExClass().Copy(variable));
        variable.UnlockVar();
        data.VarName = "OTHER";

        variable.SaveToFile(Path.Combine(folder, "locked"), 1, 1);
        var other = new TIVarExClass();
        // The saved file is locked by the first variable, so another variable can neither load it
        // nor save over it.
        Assert.Throws<COMException>(() => other.LoadFromFile(data.FileName, 0));
        Assert.Throws<COMException>(() => Loaded().SaveToFile(data.FileName, 0, 0));
        // After UnlockFile, the other variable can load the file and sees the saved name.
        variable.UnlockFile();
        other.LoadFromFile(data.FileName, 0);
        Assert.Equal("OTHER", ((IVarData)other).VarName);
    }

    [Fact]
    public void IVarDataPropertiesReadAndSetTheVariable()
    {
        var data = (IVarData)new TIVarExClass();
        data.VarName = "NAME";
        data.MemoryType = TIMEMORYTYPE.MEM_ARCHIVE;
        data.Tag = "tag";
        // A CBL2 device gives the data collector class, and a TI92P gives the calculator class.
        data.DeviceType = TIDEVICETYPE.TIDEVICETYPE_CBL2;
        Assert.Equal(TIDEVICECLASS.TIDEVICECLASS_DATACOLLECTOR, data.DeviceClass);
        data.DeviceType = TIDEVICETYPE.TIDEVICETYPE_TI92P;
        Assert.Equal(("NAME", TIMEMORYTYPE.MEM_ARCHIVE, "tag", TIDEVICECLASS.TIDEVICECLASS_CALCULATOR), (data.VarName, data.MemoryType, data.Tag, data.DeviceClass));

        // ILink stays null until a stream is advised.
        Assert.Null(data.ILink);
        data.AdviseStream(ti_stream_types.TI_SerialGray, "COM1");
        Assert.NotNull(data.ILink);
        Assert.NotNull(data.IVar);
        Assert.Equal("NAME", ((IVarData)data.IVarEx).VarName);

        // Saving without a lock leaves FileHandle at 0; LockFile makes it nonzero, and UnlockFile
        // sets it back to 0.
        data.SaveToFile(Path.Combine(folder, "held"), 1, 0);
        Assert.Equal(0, data.FileHandle);
        data.LockFile();
        Assert.NotEqual(0, data.FileHandle);
        data.UnlockFile();
        Assert.Equal(0, data.FileHandle);

        var source = Loaded();
        // Setting IVarEx copies the source into this variable, so its size and name become those
        // of the source.
        data.IVarEx = source;
        Assert.Equal((6, "PROG"), (data.VarSize, data.VarName));
    }
}
