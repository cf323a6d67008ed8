// Stand-in for Windows Task Scheduler: it keeps tasks in memory and never runs them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskState { Ready, Running }
    public enum TaskRunLevel { Highest }
    public enum DaysOfTheWeek { AllDays }
    public enum TaskCreation { CreateOrUpdate }
    public enum TaskLogonType { Group }

    public class TaskSettings { public ProcessPriorityClass Priority; public bool DisallowStartIfOnBatteries, StopIfGoingOnBatteries; }
    public class TaskRegistrationInfo { public string Description; }
    public class TaskPrincipal { public TaskRunLevel RunLevel; }
    public class Trigger { public bool Enabled = true; }
    public class LogonTrigger : Trigger { public string UserId; }
    public class RegistrationTrigger : Trigger { public TimeSpan Delay; }
    public class WeeklyTrigger : Trigger { public DaysOfTheWeek DaysOfWeek; public DateTime StartBoundary; }
    public class ExecAction(string path, string arguments) { public string Path = path, Arguments = arguments; }
    public class TaskDefinition { public TaskSettings Settings = new(); public TaskRegistrationInfo RegistrationInfo = new(); public TaskPrincipal Principal = new(); public List<Trigger> Triggers = []; public List<ExecAction> Actions = []; }
    public class TaskCollection : List<Task> { }

    public class Task
    {
        public string Name;
        public TaskDefinition Definition;
        /// <summary>
        /// Writable here, whereas the library's State is read-only.
        /// </summary>
        public TaskState State;

        /// <summary>
        /// Only sets State to Ready, whereas the library asks the service to stop the running task.
        /// </summary>
        public void Stop() => State = TaskState.Ready;
    }

    public class TaskFolder
    {
        static Dictionary<string, Task> tasks = new();

        /// <summary>
        /// Ignores the creation mode and credentials, which the library hands to Windows.
        /// </summary>
        public void RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation creation, string userId, string password, TaskLogonType logonType) =>
            tasks[path] = new() { Name = path, Definition = definition };

        public TaskCollection GetTasks(Regex filter) => [.. tasks.Values.Where(task => filter.IsMatch(task.Name))];

        public void DeleteTask(string name) => tasks.Remove(name);
    }

    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder = new();

        public TaskDefinition NewTask() => new();

        public void Dispose() { }
    }
}
