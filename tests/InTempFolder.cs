/*
 * Gives each test a new random folder under the temp path, with a scripts subfolder, and makes it
 * the current directory. It also sends Console output into Output. Dispose puts the console and
 * directory back and deletes the folder. Parallel runs are disabled because both settings are
 * process-wide.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs each test in a new folder that holds scripts/, with the console captured.
/// </summary>
public abstract class InTempFolder : IDisposable
{
    private readonly string _previousFolder = Environment.CurrentDirectory;
    private readonly TextWriter _previousOut = Console.Out;
    protected readonly StringWriter Output = new StringWriter();

    protected InTempFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(folder, "scripts"));
        Environment.CurrentDirectory = folder;
        Console.SetOut(Output);
    }

    public void Dispose()
    {
        Console.SetOut(_previousOut);
        // The folder to delete comes from the current directory, so a test must leave the
        // directory where the constructor set it.
        var folder = Environment.CurrentDirectory;
        Environment.CurrentDirectory = _previousFolder;
        Directory.Delete(folder, true);
    }
}
