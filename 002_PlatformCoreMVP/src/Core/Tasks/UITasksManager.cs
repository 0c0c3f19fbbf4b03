/*
 * Starts UI tasks: for a task type it looks up the configured TaskInfo, creates a new navigator,
 * views manager and task instance, wires them to one another and calls OnStart. Config must be set
 * through the constructor or property before StartTask, since the task lookup and the views
 * manager type both come from it. Each call builds its own unshared set of objects.
 */
using System;

using Platform.Core.MVP.Core.Configuration;
using Platform.Core.MVP.Core.Views;
using Platform.Core.MVP.Core.Configuration.Tasks;

namespace Platform.Core.MVP.Core.Tasks
{
    public class UITasksManager
    {
        public UITasksManager()
        {
        }

        public UITasksManager(MVPConfiguration mvpConfig)
        {
            Config = mvpConfig;
        }

        private MVPConfiguration config;

        public MVPConfiguration Config
        {
            set { config = value; }
            get { return config; }
        }

        public IUITask StartTask(Type taskType)
        {
            return StartTask(taskType, null);
        }

        public IUITask StartTask(Type taskType, object param)
        {
            TaskInfo currentTaskInfo = GetTaskInfo(taskType);
            
            Navigator currentNavigator = new Navigator();
            // When the created object is not an IViewsManager the cast yields null, the manager
            // wiring below is skipped and the navigator keeps a null manager.
            IViewsManager currentViewsManager = CreateObjectsHelper.Create(Config.ViewsManagerType) as IViewsManager;
            IUITask currentTask = CreateObjectsHelper.Create(taskType) as IUITask;

            
            currentNavigator.TaskInfo = currentTaskInfo;
            currentNavigator.ViewsManager = currentViewsManager;
            currentNavigator.UITask = currentTask;
            
            if (currentViewsManager != null)
            {
            	currentViewsManager.Navigator = currentNavigator;
            	currentViewsManager.ViewInfos = currentTaskInfo.ViewInfos;
            }

            // A task type that does not implement IUITask is not started and null is returned.
            if (currentTask != null)
            {
                currentTask.UITasksManager = this;
                currentTask.Navigator = currentNavigator;

                // Called last so the task already has its manager and navigator; param is passed
                // through unchanged and is null from the one-argument overload.
                currentTask.OnStart(param);
            }
            
            return currentTask;
        }

        private TaskInfo GetTaskInfo(Type taskType)
        {
            return Config.TaskInfos[taskType];
        }
    }
}
