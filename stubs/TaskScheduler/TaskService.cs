// Stand-in for the Windows Task Scheduler (an OS service this machine lacks): only the types and members the
// server's WindowsScheduler uses. Folders and registered task definitions are kept in memory for the life of the
// process (shared by every TaskService); registering a name again replaces that task. Nothing is ever started:
// the triggers and actions are only held.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Win32.TaskScheduler
{
    public sealed class TaskService : IDisposable
    {
        internal static readonly object Sync = new object();
        private static readonly TaskFolder Root = new TaskFolder();

        public TaskFolder RootFolder => Root;

        /// <summary>Folder by path below the root ("A" or "A\B"); a missing folder throws, as the OS does.</summary>
        public TaskFolder GetFolder(string folderName)
        {
            TaskFolder folder = Root;
            lock (Sync)
            {
                foreach (string part in folderName.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!folder.SubFolders.Folders.TryGetValue(part, out folder))
                    {
                        throw new DirectoryNotFoundException($"Task folder '{folderName}' does not exist.");
                    }
                }
            }
            return folder;
        }

        public TaskDefinition NewTask() => new TaskDefinition();

        public void Dispose() { }
    }

    public sealed class TaskFolder
    {
        private readonly Dictionary<string, TaskDefinition> _tasks = new Dictionary<string, TaskDefinition>(StringComparer.OrdinalIgnoreCase);

        public TaskFolderCollection SubFolders { get; } = new TaskFolderCollection();

        public TaskFolder CreateFolder(string subFolderName)
        {
            lock (TaskService.Sync)
            {
                if (SubFolders.Folders.ContainsKey(subFolderName))
                {
                    throw new IOException($"Task folder '{subFolderName}' already exists.");
                }
                return SubFolders.Folders[subFolderName] = new TaskFolder();
            }
        }

        /// <summary>Removes a task; a missing one is an error only when exceptionOnNotExists is true.</summary>
        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            lock (TaskService.Sync)
            {
                if (!_tasks.Remove(name) && exceptionOnNotExists)
                {
                    throw new FileNotFoundException($"Task '{name}' does not exist.");
                }
            }
        }

        /// <summary>Keeps the definition under the name, replacing a task of the same name.</summary>
        public void RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            lock (TaskService.Sync)
            {
                _tasks[path] = definition;
            }
        }
    }

    public sealed class TaskFolderCollection
    {
        internal readonly Dictionary<string, TaskFolder> Folders = new Dictionary<string, TaskFolder>(StringComparer.OrdinalIgnoreCase);

        public bool Exists(string folderName)
        {
            lock (TaskService.Sync)
            {
                return Folders.ContainsKey(folderName);
            }
        }
    }
}
