/*
 * Tests CustomActions against the in-memory scheduler stub and a real temporary directory;
 * registered tasks stay in the stub's static store across tests until they are deleted.
 */
#:package xunit.v3.mtp-off@4.0.3
#:project ../src/DisplayManager/GUI_InstallerConfiguration
using IXVEVO.Hinch.Host.InstallerConfiguration;
using Microsoft.Win32.TaskScheduler;
using Xunit;

public class CustomActionsTests
{
    CustomActions actions = new();
    TaskFolder folder = new TaskService().RootFolder;

    [Fact]
    public void CreateScheduler()
    {
        actions.CreateScheduler("some.exe");
        var definition = folder.GetTasks(new("DisplayServiceTask"))[0].Definition;
        Assert.Equal("some.exe", definition.Actions[0].Path);
        Assert.True(definition.Triggers[2].Enabled);
    }

    [Fact]
    public void DeleteSchedulerWithName()
    {
        actions.CreateScheduler("some.exe");
        var task = folder.GetTasks(new("DisplayServiceTask"))[0];
        // Marking the task Running lets the Ready check show that Stop was called.
        task.State = TaskState.Running;
        actions.DeleteSchedulerWithName("DisplayServiceTask");
        Assert.Equal(TaskState.Ready, task.State);
        Assert.Empty(folder.GetTasks(new("DisplayServiceTask")));
    }

    [Fact]
    public void SafeDeleteDirectory()
    {
        // Takes the parent of a new sub folder, so a non-empty directory gets deleted.
        var directory = Directory.CreateTempSubdirectory().CreateSubdirectory("sub").Parent!.FullName;
        actions.SafeDeleteDirectory(directory);
        Assert.False(Directory.Exists(directory));
        // Repeating the call on a directory that no longer exists must not throw.
        actions.SafeDeleteDirectory(directory);
    }
}
