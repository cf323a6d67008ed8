/*
 * Installer helpers that register a Windows scheduled task launching a given executable, remove
 * tasks by name pattern, and delete a directory tree. Both task methods work on the Task Scheduler
 * root folder; neither deletion helper reports failure to its caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32.TaskScheduler;

namespace IXVEVO.Hinch.Host.InstallerConfiguration
{
    public class CustomActions
    {
        public void CreateScheduler(String exePath)
        {
            using (var user = new TaskService())
            {
                TaskDefinition tskDef = user.NewTask();
                tskDef.Settings.Priority = ProcessPriorityClass.High;
                tskDef.RegistrationInfo.Description = "Display service auto initialization task";
                tskDef.Principal.RunLevel = TaskRunLevel.Highest;
                tskDef.Settings.DisallowStartIfOnBatteries = false;
                tskDef.Settings.StopIfGoingOnBatteries = false;
                // A null UserId makes this fire when any user logs on.
                tskDef.Triggers.Add(new LogonTrigger { Enabled = true, UserId = null });//logon trigger
                tskDef.Triggers.Add(new RegistrationTrigger { Delay = new TimeSpan(0, 0, 3), Enabled = true });//Registration Trigger
                tskDef.Triggers.Add(new WeeklyTrigger { DaysOfWeek = DaysOfTheWeek.AllDays, StartBoundary = DateTime.Now.AddSeconds(60) });//weekly trigger
                tskDef.Actions.Add(new ExecAction(exePath, null));
                // Registered for the built-in Users group SID; CreateOrUpdate replaces an existing
                // task of the same name.
                user.RootFolder.RegisterTaskDefinition("DisplayServiceTask", tskDef, TaskCreation.CreateOrUpdate, "S-1-5-32-545", null, TaskLogonType.Group);
            }
        }

        public void DeleteSchedulerWithName(String schedulerUniqueName)
        {
            try
            {
                using (TaskService taskService = new TaskService())
                {
                    // The name is not escaped, so it matches as a substring pattern: "Display"
                    // would also match "DisplayServiceTask", and regex characters keep their
                    // special meaning.
                    var regex = new Regex("(" + schedulerUniqueName + ")");
                    TaskCollection tasks = taskService.RootFolder.GetTasks(regex);
                    foreach (var item in tasks)
                    {
                        if (item.State == TaskState.Running)
                        {
                            item.Stop();
                        }
                        taskService.RootFolder.DeleteTask(item.Name);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void SafeDeleteDirectory(String directory)
        {
            try
            {
                // With true, contents are removed recursively; any failure, including a missing
                // directory, is ignored.
                Directory.Delete(directory, true);
            }
            catch (Exception) { }
        }
    }
}
