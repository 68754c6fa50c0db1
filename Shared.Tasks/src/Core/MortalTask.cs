/*
 * A cancellable unit of work that runs DoWork on a task scheduler and reports its life through
 * status, percentage, completion-time changes and a completion event. Start or StartAsync launch
 * TaskDoWork with a cancellation token and chain TaskCompleted, which sorts the outcome into
 * failed, canceled or completed, raises ProcessCompletedEvent on fault or success, and can dispose
 * the task. Cancel, Join and IsZombie let a caller stop, wait on or expire a task. Exceptions
 * captured during work set Failed and become WatchdogException carrying the task type and process
 * id. Equality and ordering rest on the process id plus the creation time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using Shared.Tasks.Delegates;
using Shared.Tasks.Enum;
using Shared.Tasks.Events;
using AggregateException = System.AggregateException;
using Environment = System.Environment;
using Exception = System.Exception;
using Math = System.Math;
using OperationCanceledException = System.OperationCanceledException;
using TimeSpan = System.TimeSpan;
using TaskStatus = Shared.Tasks.Enum.TaskStatus;
#pragma warning disable 4014

namespace Shared.Tasks.Core
{
  public abstract class MortalTask : TraceableProcess, Contract.IIdentificableProcess, IEquatable<MortalTask>, IComparable<MortalTask>, IComparable
  {
    /// <summary>
    /// Each of the four setters below raises UpdateTaskState when its value actually changes,
    /// passing the task as both sender and argument.
    /// </summary>
    public event ProcessCompleted ProcessCompletedEvent;
    public event MortalTaskEvent UpdateTaskState;

    protected bool m_traceTasks;
    /// <summary>
    /// Slot {0} holds the label, {1} the id with process info, {2} the creation time, and {3}-{7}
    /// the optional extra arguments PrintTraceInfo receives, in order.
    /// </summary>
    public const string TraceInfoFormat = "{0} Id : {1} Creation : {2}{3} Status : {4} {5} {6}{7}";
    protected List<object> m_debugInfos;

    private string m_processId;
    private TaskStatus m_status;
    private DateTimeOffset? m_completionDateTime;
    public DateTimeOffset CreationDateTime { get; }

    public DateTimeOffset? CompletionDateTime
    {
      get => m_completionDateTime;
      protected set
      {
        if (EqualityComparer<DateTimeOffset?>.Default.Equals(m_completionDateTime, value))
          return;
        m_completionDateTime = value;
        UpdateTaskState?.Invoke(this, this);
      }
    }

    /// <summary>
    /// Makes compare, assign and event one step for TaskStatus and ProcessId; handlers of
    /// UpdateTaskState run while it is held.
    /// </summary>
    private object m_statusLock;

    protected string m_processInfo;
    protected abstract string GetProcessInfo();

    protected abstract void DoWork();

    protected int m_percentage;
    public int Percentage
    {
      get => m_percentage;
      protected set
      {
        if (m_percentage.Equals(value))
          return;
        m_percentage = value;
        UpdateTaskState?.Invoke(this, this);
      }
    }

    /// <summary>
    /// Only valid after Start or StartAsync has created the token source; IsCancelling depends on
    /// it too.
    /// </summary>
    protected CancellationToken Token => m_cancellationTokenSource.Token;
    public TaskStatus TaskStatus
    {
      get => m_status;
      protected set
      {
        lock (m_statusLock)
        {
          if (m_status.Equals(value))
            return;
          m_status = value;
          UpdateTaskState?.Invoke(this, this);
        }
      }
    }

    public string ProcessId
    {
      get => m_processId;
      protected set
      {
        lock (m_statusLock)
        {
          if (EqualityComparer<string>.Default.Equals(m_processId, value))
            return;
          m_processId = value;
          UpdateTaskState?.Invoke(this, this);
        }
      }
    }

    public string ProcessInfo => GetProcessInfo();

    public bool IsCancelling => Token.IsCancellationRequested;


    protected MortalTask(bool disposeOnComplete = false) :
      this(null, disposeOnComplete)
    {

    }

    protected MortalTask(TaskScheduler taskScheduler, bool disposeOnComplete)
    {
      m_processId = CreateProcessId();

      CreationDateTime = DateTime.UtcNow;

      // If no scheduler is passed, the one registered for the concrete type is used; with neither,
      // construction throws ArgumentNullException.
      m_taskScheduler = taskScheduler ??
                        TaskSchedulers.GetScheduler(GetType(), true) ??
                        throw new ArgumentNullException(nameof(taskScheduler));

      m_statusLock = new object();

      m_disposeOnComplete = disposeOnComplete;
    }

    protected virtual string CreateProcessId()
    {
      return CreateProcessId(true);
    }

    /// <summary>
    /// Returns the type name, optionally followed by " - " and a time-based GUID. Without the GUID,
    /// all tasks of one type share an id and differ only by creation time in Equals and CompareTo.
    /// </summary>
    protected string CreateProcessId(bool generateTimeBasedGuid)
    {
      return GetType().Name + (generateTimeBasedGuid ? $" - {Common.GuidGeneration.GuidGenerator.GenerateTimeBasedGuid(Common.Extensions.HiResDateTime.UtcNow):D}" : string.Empty);
    }

    private CancellationTokenSource m_cancellationTokenSource;
    private Task m_mainTask;
    private Task m_completedMainTask;
    private readonly TaskScheduler m_taskScheduler;
    /// <summary>
    /// Reuses an existing token source, so a task cancelled before Start gets an already-cancelled
    /// token. StartNew then yields a canceled task, which still reaches TaskCompleted.
    /// </summary>
    public void Start()
    {
      try
      {
        m_cancellationTokenSource = m_cancellationTokenSource ?? new CancellationTokenSource();
        m_mainTask = Task.Factory.StartNew(
          TaskDoWork,
          Token,
          TaskCreationOptions.None,
          m_taskScheduler);

        // The continuation does not take the token, so TaskCompleted still runs after a
        // cancellation.
        m_completedMainTask = m_mainTask.ContinueWith( TaskCompleted,
          CancellationToken.None,
          TaskContinuationOptions.AttachedToParent,
          m_taskScheduler);
      }
      catch (AggregateException ae)
      {
        // Handle returns false for every inner exception, so an AggregateException is rethrown
        // after a failure event for each WatchdogException.
        ae.Handle(x =>
        {
          if (x is WatchdogException te)
          {
            ProcessCompletedEvent?.Invoke(this,
              new
                MortalTaskCompletedEventArgs(AsyncTaskResult.Failed, te));
          }

          return false;
        });
      }
      catch (Exception e)
      {
        // Synchronous failures of scheduling mark the task Failed and are reported as a
        // WatchdogException built from the message and inner exception.
        SetStatus(TaskStatus.Failed);
        WatchdogException captured = new WatchdogException(e.Message, e.InnerException, ImportanceLevel.Error, ProcessId, null, null);
        ProcessCompletedEvent?.Invoke(this,
          new MortalTaskCompletedEventArgs(AsyncTaskResult.Failed,
            captured));
      }
    }

    /// <summary>
    /// Unlike Start, StartAsync always creates a fresh token source and schedules the continuation
    /// on the current scheduler rather than m_taskScheduler.
    /// </summary>
    public async Task StartAsync()
    {
      try
      {
        m_cancellationTokenSource = new CancellationTokenSource();

        m_mainTask = Task.Factory.StartNew(
          TaskDoWork,
          Token,
          TaskCreationOptions.None,
          m_taskScheduler);

        m_completedMainTask = m_mainTask.ContinueWith( async task =>
        {
          TaskCompleted(task);
        }, CancellationToken.None);

        // WhenAny waits for the work without rethrowing its exception, leaving the outcome to
        // TaskCompleted; the next await returns once TaskCompleted has run.
        await Task.WhenAny(m_mainTask);
        await m_completedMainTask;

      }
      catch (AggregateException ae)
      {
        ae.Handle(x =>
        {
          if (x is WatchdogException te)
          {
            ProcessCompletedEvent?.Invoke(this,
              new
                MortalTaskCompletedEventArgs(AsyncTaskResult.Failed, te));
          }

          return false;
        });
      }
      catch (Exception e)
      {
        SetStatus(TaskStatus.Failed);
        WatchdogException captured = new WatchdogException(e.Message, e.InnerException, ImportanceLevel.Error, ProcessId, null, null);
        ProcessCompletedEvent?.Invoke(this,
          new MortalTaskCompletedEventArgs(AsyncTaskResult.Failed,
            captured));
      }
    }


    public virtual void Cancel()
    {
      CancelInternal();
    }

    private void CancelInternal()
    {
      // Repeated calls neither cancel nor trace again; with no token source yet, the call only
      // traces.
      if(m_cancellationTokenSource?.IsCancellationRequested ?? false)
        return;

      m_cancellationTokenSource?.Cancel();

      if (m_traceTasks)
      {
        DateTimeOffset currentDateTime = DateTimeOffset.UtcNow;
        string total = (currentDateTime - CreationDateTime).ToFriendlyDuration();
        string endData = $" Canceled : {currentDateTime:F} Total : {total}";

        PrintTraceInfo("CANCELLED", ProcessId, CreationDateTime, endData, TaskStatus, AsyncTaskResult.Canceled,
          GetDebugInfo().IfNullAndQuoted("Data : "), string.Empty);
      }
    }

    /// <summary>
    /// With a wait time, Join waits that long and cancels on timeout. Without one, it first starts
    /// a task that is still Scheduled and then waits at most 10000 ms, cancelling nothing.
    /// </summary>
    public void Join(TimeSpan? waitTime = null)
    {
      try
      {
        if (waitTime.HasValue)
        {
          // The cast truncates: 1.5 s waits 1500 ms. An already-cancelled token makes Wait throw
          // OperationCanceledException, which the catch filter lets through, while a faulted task
          // surfaces as AggregateException and is rethrown.
          if (!m_mainTask.Wait((int)waitTime.Value.TotalMilliseconds, Token))
          {
            DateTime currentDateTime = DateTime.Now;
            string total = ((DateTimeOffset)currentDateTime - CreationDateTime).ToFriendlyDuration();
            string endData = $" Canceled : {currentDateTime:F} Total : {total}";

            PrintTraceInfo($"WAIT_TIMEOUT({waitTime.Value.ToFriendlyDuration(false)})", ProcessId, CreationDateTime, endData, TaskStatus, AsyncTaskResult.Canceled,
              GetDebugInfo().IfNullAndQuoted("Data : "), string.Empty);
            CancelInternal();
          }
        }
        else
        {
          if (WithStatus(TaskStatus.Scheduled))
            Start();
          
          m_mainTask.Wait(10000, Token);
        }
      }
      catch (Exception e) when (!(e is OperationCanceledException))
      {
        throw e;
      }
    }

    /// <summary>
    /// Awaits only the work, not TaskCompleted, and needs Start or StartAsync to have set
    /// m_mainTask.
    /// </summary>
    public async Task JoinAsync()
    {
      await m_mainTask;
    }

    protected void SetStatus(TaskStatus status)
    {
      TaskStatus = status;
    }

    private void TaskDoWork()
    {
      SetStatus(TaskStatus.Running);

      if (m_traceTasks)
      {
        PrintTraceInfo("START", ProcessId, CreationDateTime, string.Empty, TaskStatus);
      }

      InternalDoWork();
    }
    /// <summary>
    /// CompleteAdding follows DoWork so ProcessCapturedExceptions sees every captured exception. An
    /// exception escaping DoWork skips both steps and leaves the task faulted for TaskCompleted.
    /// </summary>
    void InternalDoWork()
    {
      Initialize();
      DoWork();
      m_exceptions.CompleteAdding();
      ProcessCapturedExceptions(); 
    }

    private void TaskFaulted(Task task)
    {
      HandleAggregateException(task.Exception, AsyncTaskResult.Failed);
    }

    private bool m_disposeOnComplete;
    /// <summary>
    /// Stamps CompletionDateTime first, since the trace total reads it. It then takes the first
    /// matching outcome: an unhandled fault, errors captured during work, cancellation, or success.
    /// Only the fault and success branches raise ProcessCompletedEvent, and disposal, when
    /// requested, follows every branch.
    /// </summary>
    private void TaskCompleted(Task task)
    {
      Complete();
      string endData = null;

      if (m_traceTasks)
      {
        string total = (CompletionDateTime.Value - CreationDateTime).ToFriendlyDuration();
        endData =
          $" Completion : {Common.TimeZoneCore.Convert(CompletionDateTime.Value).ToStringDefault()} Total : {total}";
      }

      AsyncTaskResult result;
      
      if (task.IsFaulted)
      {
        SetStatus(TaskStatus.Failed);
        result = AsyncTaskResult.Failed;
        if (m_traceTasks)
        {
          PrintTraceInfo("UNHANDLED_ERROR", ProcessId, CreationDateTime, endData, TaskStatus, result, GetDebugInfo().IfNullAndQuoted("Data : "), "Exception : " + task.Exception.ExceptionToString());
        }

        // Each inner exception raises its own failure event and is marked handled, so nothing is
        // rethrown from the continuation.
        HandleAggregateException(task.Exception, result);
      }
      else if (HasErrors)
      {
        SetStatus(TaskStatus.Failed);
        result = AsyncTaskResult.Failed;
        if (m_traceTasks)
        {
          PrintTraceInfo("HANDLED_ERROR", ProcessId, CreationDateTime, endData, TaskStatus, result, GetDebugInfo().IfNullAndQuoted("Data : "), "Exception : " + task.Exception.ExceptionToString());
        }
      }
      else if (task.IsCanceled)
      {
        SetStatus(TaskStatus.Stopped);
        result = AsyncTaskResult.Canceled;
        if (m_traceTasks)
        {
          PrintTraceInfo("CANCELLED", ProcessId, CreationDateTime, endData, TaskStatus, result, GetDebugInfo().IfNullAndQuoted("Data : "));
        }
      }
      else
      {
        SetStatus(TaskStatus.Completed);
        result = AsyncTaskResult.Successful;

        if (m_traceTasks)
        {
          PrintTraceInfo("END", ProcessId, CreationDateTime, endData, TaskStatus, result, GetDebugInfo().IfNullAndQuoted("Data : "));
        }

        ProcessCompletedEvent?.Invoke(this,
          new MortalTaskCompletedEventArgs(result, null));
      }

      if (m_disposeOnComplete)
      {
        this.Dispose();
      }
    }

    public void SetScheduled()
    {
      SetStatus(TaskStatus.Scheduled);
    }

    /// <summary>
    /// Stamps completion as well as the status, so IsZombie can later expire an ignored task.
    /// </summary>
    public void Ignore()
    {
      SetStatus(TaskStatus.Ignored);
      Complete();
    }

    public void Complete()
    {
      CompletionDateTime = DateTime.UtcNow;
    }

    /// <summary>
    /// For a zero-based index, current 4 of total 10 gives 5*100/10 = 50 and the last index, 9,
    /// gives 100. Integer division rounds down, so 0 of 3 gives 33.
    /// </summary>
    protected void SetPercentage(int current, int total)
    {
      Percentage = (current + 1) * 100 / total;
    }

    /// <summary>
    /// The payload is kept only while tracing; otherwise it is dropped.
    /// </summary>
    protected virtual void SetDebugInfo(params object[] payloadData)
    {
      if (m_traceTasks)
      {
        m_debugInfos = m_debugInfos ?? new List<object>();
        m_debugInfos.AddRange(payloadData);
      }
    }

    /// <summary>
    /// Returns null unless tracing is on and an item was collected; the items go one per line after
    /// a leading newline.
    /// </summary>
    protected string GetDebugInfo()
    {
      if (!m_traceTasks)
        return null;

      if (!(m_debugInfos?.Any() ?? false))
        return null;


      var str = (Environment.NewLine + string.Join(Environment.NewLine ?? "", m_debugInfos?.Select(d => d.ToString()))).Highlighted();
      return str;
    }

    /// <summary>
    /// Index 2 must be a DateTimeOffset, or the cast throws, and indexes 3-7 are optional and
    /// become null when absent. Index 1 gets the process info appended when ProcessInfo is
    /// non-empty.
    /// </summary>
    void PrintTraceInfo(params object[] infos)
    {
      if (m_traceTasks)
      {
        string status = infos.ElementAt(0).ToString();
        string processInfo = ToStringExtensions.IfNullAndQuoted(!string.IsNullOrEmpty(ProcessInfo), ProcessInfo, "", " Inf : ", null, "");
        string id = $"{infos.ElementAt(1)}{processInfo.IfNullAndQuoted()}";
        string initData = DateTimeUtils.ToStringDefault(Common.TimeZoneCore.Convert((DateTimeOffset)infos.ElementAt(2)));
        string debugInfo = infos.ElementAtOrDefault(3)?.ToString();

        string taskStatus = infos.ElementAtOrDefault(4)?.ToString();
        string taskResult = infos.ElementAtOrDefault(5)?.ToString();
        string exceptionData = infos.ElementAtOrDefault(6)?.ToString();
        string debugData = infos.ElementAtOrDefault(7)?.ToString();

        LogExtensions.LogInfo(string.Format(TraceInfoFormat,
          status, id, initData, debugInfo, taskStatus, taskResult, exceptionData, debugData).HighlightedMortal());
      }
    }

    protected void Fault()
    {
      SetStatus(TaskStatus.Failed);
    }

    /// <summary>
    /// A null exception does nothing. A WatchdogException is passed on as is and others are wrapped
    /// with ProcessId, and returning true marks each as handled.
    /// </summary>
    private void HandleAggregateException(AggregateException e, AsyncTaskResult result)
    {
      e?.Handle(x =>
      {
        WatchdogException captured;
        {
          if (x is WatchdogException te)
          {
            captured = te;
          }
          else
          {
            captured = new WatchdogException(x.Message, x, ImportanceLevel.Error, ProcessId, null, null);
          }
        }

        ProcessCompletedEvent?.Invoke(this,
          new MortalTaskCompletedEventArgs(result, captured));

        return true;
      });
    }

    /// <summary>
    /// Fault runs first so the task is already Failed when the exception is recorded; subclasses
    /// change recording through DoCaptureException.
    /// </summary>
    protected override void CaptureException(Exception e)
    {
      Fault();
      DoCaptureException(e);
    }

    protected virtual void DoCaptureException(Exception e)
    {
      base.CaptureException(e);
    }

    /// <summary>
    /// Tags the exception data with the concrete task type and process id before building.
    /// </summary>
    protected override Exception BuildConcreteException(ExceptionData data)
    {
      data.SetTaskType(this.GetType());
      data.SetProcessId(ProcessId);

      return data.BuildConcreteException();
    }

    /// <summary>
    /// A null or empty list matches any status: WithStatus() is true, while WithStatus(Failed) is
    /// true only for a failed task.
    /// </summary>
    public bool WithStatus(params TaskStatus[] status)
    {
      return status?.Any() != true || status.Contains(TaskStatus);
    }

    /// <summary>
    /// A task never completed is never a zombie. If it completed at 12:00 with a five-minute zombie
    /// time, it qualifies after 12:05 unless it is Scheduled or Running again.
    /// </summary>
    protected internal bool IsZombie(TimeSpan zombieTime)
    {
      return CompletionDateTime.HasValue &&
             ExceedsZombieTime(DateTime.UtcNow, zombieTime) &&
             !(WithStatus(TaskStatus.Scheduled, TaskStatus.Running));
    }

    private bool ExceedsZombieTime(DateTime stamp, TimeSpan zombieTime)
    {
      return ((DateTimeOffset)stamp) - CompletionDateTime.Value > zombieTime;
    }

    public override void Dispose()
    {
      base.Dispose();
      // Task.Dispose throws for a task that has not finished, and that is swallowed so the trace
      // below still runs.
      try
      {
        m_mainTask?.Dispose();
      }
      catch
      {

      }

      // A task not completed yet (never started, or still running) is traced up to now.
      if (m_traceTasks)
      {
        DateTimeOffset completion = CompletionDateTime ?? DateTimeOffset.UtcNow;
        string total = (completion - CreationDateTime).ToFriendlyDuration();
        string endData =
          $" Completion : {Common.TimeZoneCore.Convert(completion).ToStringDefault()} Total : {total}";
        // A completed task traces as DISPOSED, and any other status traces under its own name in
        // upper case, such as FAILED.
        string disposedLabel = WithStatus(TaskStatus.Completed) ? "DISPOSED" : TaskStatus.ToString().ToUpper();
        PrintTraceInfo(disposedLabel, ProcessId, CreationDateTime, endData, TaskStatus);
      }
    }

    public override string ToString()
    {
      // Captured errors make the status show as Failed even if TaskStatus says otherwise.
      bool hasError = HasErrors || WithStatus(TaskStatus.Failed);
      var status = ToStringExtensions.IfNullAndQuoted(hasError, TaskStatus.Failed.ToString(), TaskStatus.ToString(), skipLogging: true);
      var type = GetType().Name.IfNullAndQuoted(skipLogging: true);
      var processId = ProcessId.IfNullAndQuoted(skipLogging: true);
      var processInfo = ProcessInfo.IfNullAndQuoted(skipLogging: true);
      var creationDateTime = DateTimeUtils.ToStringDefault(Common.TimeZoneCore.Convert(CreationDateTime))
        .IfNullAndQuoted(skipLogging: true,
          prefix: "CreatedAt: ");

      var completionDateTime =
        CompletionDateTime.HasValue ? DateTimeUtils.ToStringDefault(Common.TimeZoneCore.Convert(CompletionDateTime.GetValueOrDefault())) : null;
      completionDateTime = completionDateTime.IfNullAndQuoted(skipLogging: true,
        prefix: "CompletedAt: ");

      // A zero percentage selects the empty text, so no percentage appears.
      var percentage = ToStringExtensions.IfNullAndQuoted(Percentage == 0, "", Percentage.ToString(), skipLogging: true,
        suffix: " %");

      return $"{status}{processId}{type}{processInfo}{creationDateTime}{completionDateTime}{percentage}";
    }

    /// <summary>
    /// The same process id and creation time make two tasks equal, whatever their status.
    /// </summary>
    public virtual bool Equals(MortalTask other)
    {
      if (other is null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      if (m_processId == other.m_processId)
      {
        return CreationDateTime.Equals(other.CreationDateTime);
      }

      return false;
    }

    public override bool Equals(object obj)
    {
      if (obj is null)
        return false;

      if (ReferenceEquals(this, obj))
        return true;

      // Unlike the typed overload, this one also requires the exact same runtime type.
      if (obj.GetType() != GetType())
        return false;

      return Equals((MortalTask)obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Uses the same two fields as Equals so that equal tasks hash alike, and unchecked lets
        // the multiplication wrap.
        return (m_processId.GetHashCode() * 397) ^ CreationDateTime.GetHashCode();
      }
    }

    /// <summary>
    /// Orders by process id ordinally, then by creation time, and any task sorts after null.
    /// </summary>
    public virtual int CompareTo(MortalTask other)
    {
      if (this == other)
        return 0;
      if (other is null)
        return 1;

      int retVal = string.Compare(m_processId, other.m_processId, StringComparison.Ordinal);
      if (retVal != 0)
        return retVal;

      return CreationDateTime.CompareTo(other.CreationDateTime);
    }

    public int CompareTo(object obj)
    {
      if (obj is null)
        return 1;
      if (this == obj)
        return 0;            
      // An argument that is not a MortalTask cannot be ordered, so it throws ArgumentException.
      if (!(obj is MortalTask))
        throw new ArgumentException($"Object must be of type {nameof(MortalTask)}");

      return CompareTo((MortalTask)obj);
    }
  }
}
#pragma warning restore 4014
