/*
 * Passes the first argument to CreateScheduler, prints task names matching DisplayServiceTask,
 * deletes that task, then passes the second argument to SafeDeleteDirectory.
 */
#:project src/DisplayManager/GUI_InstallerConfiguration
using IXVEVO.Hinch.Host.InstallerConfiguration;
using Microsoft.Win32.TaskScheduler;

var actions = new CustomActions();
actions.CreateScheduler(args[0]);
foreach (var task in new TaskService().RootFolder.GetTasks(new("DisplayServiceTask")))
    Console.WriteLine(task.Name);
actions.DeleteSchedulerWithName("DisplayServiceTask");
actions.SafeDeleteDirectory(args[1]);
