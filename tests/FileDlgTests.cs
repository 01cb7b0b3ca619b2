/*
 * Tests a file dialog against three files written into a fresh temporary folder. Show calls
 * ShowFileDlg with a two-entry filter and collects the names from the returned enumerator. Handler
 * builds OnFileOk handlers that record "label:file" in seen and hand back a fixed answer and
 * replacement name. Events makes the event provider object, so handlers can be added, removed and
 * disposed. The tests check which paths and result come back for each filter index, file name,
 * handler answer and CancelOkEvent setting, and that adding, removing and disposing handlers
 * changes which handlers run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ObteVan;
using Xunit;

public class FileDlgTests : Folder
{
    readonly TIFileDlg dialog;
    readonly List<string> seen = new List<string>();

    public FileDlgTests()
    {
        // Each file holds its own name as text; b.8xp is written before a.8xp, yet the first test
        // expects a.8xp first.
        foreach (string file in new[] { "b.8xp", "a.8xp", "notes.txt" }) File.WriteAllText(Path.Combine(folder, file), file);
        dialog = new TIFileDlg();
        dialog.InitialDirectory = folder;
    }

    /// <summary>What .NET Framework does when a handler is added to a COM event, and Mono does not.</summary>
    _IFileDlg_Event Events()
    {
        // The attribute on the event interface names the provider type, which is built with the
        // dialog as its constructor argument; handlers are then added and removed on that provider
        // object rather than on the dialog.
        var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IFileDlg_Event), typeof(ComEventInterfaceAttribute));
        return (_IFileDlg_Event)Activator.CreateInstance(attribute.EventProvider, dialog);
    }

    /// <summary>
    /// With the defaults, the handler accepts (answer 1) and gives null as the new name; for
    /// example, Handler("refuse", answer: 0) run on b.8xp records "refuse:b.8xp" and makes the
    /// dialog return no file.
    /// </summary>
    _IFileDlg_OnFileOkEventHandler Handler(string label, int answer = 1, string newName = null) =>
        (out int bResult, ref string strFileName, out string strUpdatedFileName) =>
        {
            seen.Add(label + ":" + Path.GetFileName(strFileName));
            bResult = answer;
            strUpdatedFileName = newName;
        };

    List<string> Show(string fileName, int filterIndex, out int result, int open = 1)
    {
        // The filter index counts the pipe-separated pairs from 1, so index 1 shows *.8xp and
        // index 2 shows *.txt;*.md, as the first test checks; open 0 asks for a save dialog.
        dialog.ShowFileDlg(open, "8xp", fileName, 0, "Programs|*.8xp|Text|*.txt;*.md", filterIndex, 0, out IEnumBstr files, out result);
        var names = new List<string>();
        uint fetched = 0;
        // The loop asks for one name per call and stops at the first call that fetches none.
        for (files.Next(1, out string path, ref fetched); fetched == 1; files.Next(1, out path, ref fetched)) names.Add(path);
        return names;
    }

    [Fact]
    public void SettingsAndFilterDecideTheChosenFiles()
    {
        // These settings change nothing that the assertions below check; only the folder, filter
        // and file name decide the result.
        dialog.Title = "Open";
        dialog["TI83P.Program"] = "Programs";
        dialog.BrowseNseFiles = 1;

        Assert.Equal(new[] { Path.Combine(folder, "a.8xp"), Path.Combine(folder, "b.8xp") }, Show("", 1, out int result));
        Assert.Equal(1, result);
        Assert.Equal(new[] { Path.Combine(folder, "notes.txt") }, Show("", 2, out _));
        Assert.Equal(new[] { Path.Combine(folder, "b.8xp") }, Show("b.8xp", 1, out _));
        // A name that does not exist in the folder gives an empty list and result 0 when opening.
        Assert.Empty(Show("missing.8xp", 1, out result));
        Assert.Equal(0, result);
        // When saving, the name does not have to exist, and the default extension is added: "new"
        // becomes new.8xp with result 1.
        Assert.Equal(new[] { Path.Combine(folder, "new.8xp") }, Show("new", 1, out result, open: 0));
        Assert.Equal(1, result);
    }

    [Fact]
    public void AHandlerSeesTheChosenNameAndItsAnswerDecides()
    {
        var events = Events();
        // The refusing handler sees b.8xp, and its answer 0 gives an empty list and result 0.
        var refuse = Handler("refuse", answer: 0);
        events.OnFileOk += refuse;
        Assert.Empty(Show("b.8xp", 1, out int result));
        Assert.Equal(0, result);
        Assert.Equal(new[] { "refuse:b.8xp" }, seen);

        events.OnFileOk -= refuse;
        // The replacement name from the handler replaces the chosen file, so c.8xp comes back
        // although only b.8xp was chosen.
        events.OnFileOk += Handler("rename", newName: Path.Combine(folder, "c.8xp"));
        Assert.Equal(new[] { Path.Combine(folder, "c.8xp") }, Show("b.8xp", 1, out result));
        Assert.Equal(1, result);

        // With CancelOkEvent set, the handler is not called, so seen stays at two entries and the
        // chosen b.8xp comes back unchanged.
        dialog.CancelOkEvent = 1;
        Assert.Equal(new[] { Path.Combine(folder, "b.8xp") }, Show("b.8xp", 1, out _));
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void IFileDlgOnFileOkFiresToTheHandlersAndHandsBackTheirAnswers()
    {
        Events().OnFileOk += Handler("rename", newName: "renamed.8xp");
        // accepted starts at 0 and comes back as 1, the default answer of the handler.
        int accepted = 0;
        string name = "a.8xp", updated = null;

        ((IFileDlg)dialog).OnFileOk(ref accepted, ref name, ref updated);

        Assert.Equal(1, accepted);
        Assert.Equal("renamed.8xp", updated);
        Assert.Equal(new[] { "rename:a.8xp" }, seen);
    }

    [Fact]
    public void TwoHandlersRunAndRemovingOneLeavesTheOther()
    {
        var events = Events();
        var first = Handler("first");
        events.OnFileOk += first;
        events.OnFileOk += Handler("second");
        Show("a.8xp", 1, out _);
        Assert.Equal(new[] { "first:a.8xp", "second:a.8xp" }, seen);

        // Removing a handler that was never added leaves the added handlers in place and does not
        // throw.
        events.OnFileOk -= Handler("unknown");
        events.OnFileOk -= first;
        seen.Clear();
        Show("a.8xp", 1, out _);
        Assert.Equal(new[] { "second:a.8xp" }, seen);
    }

    [Fact]
    public void RemovingTheLastHandlerReleasesTheConnectionPointAndTheNextAddFindsItAgain()
    {
        var events = Events();
        var first = Handler("first");
        // Removing before any add, and removing the same handler twice, are both expected not to
        // throw; only the handler added after these calls runs.
        events.OnFileOk -= first;
        events.OnFileOk += first;
        events.OnFileOk -= first;
        events.OnFileOk -= first;
        events.OnFileOk += Handler("again");

        Show("a.8xp", 1, out _);
        Assert.Equal(new[] { "again:a.8xp" }, seen);
    }

    [Fact]
    public void DisposeUnadvisesEveryHandler()
    {
        var events = Events();
        events.OnFileOk += Handler("first", answer: 0);
        events.OnFileOk += Handler("second", answer: 0);

        ((IDisposable)events).Dispose();
        // After Dispose, neither refusing handler runs, so a.8xp is accepted with result 1; adding
        // a handler afterwards works again.
        Assert.Equal(new[] { Path.Combine(folder, "a.8xp") }, Show("a.8xp", 1, out int result));
        Assert.Equal(1, result);
        Assert.Empty(seen);

        events.OnFileOk += Handler("after");
        Show("a.8xp", 1, out _);
        Assert.Equal(new[] { "after:a.8xp" }, seen);
    }
}
