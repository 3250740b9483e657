/*
 * Reads a version for each requested sub-capability, one reader at a time, by chaining
 * asynchronous reader callbacks. Initialize builds a fresh layout and a queue from the caller's
 * list, then starts the first read. Each reader's VersionRead event comes back into the handler,
 * which either puts the same sub-capability back into the queue to retry it with the next reader
 * in its list, or records the result and moves on. The current sub-capability, the current reader
 * and the reader index are shared between the start step and the handler, so only one read is ever
 * in flight. Callers should attach to VersionsRead before calling Initialize, because the event
 * can fire before Initialize returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;
using CommLayer;
using NetworkLayout;
using Utility.Types;

/// <summary>
/// Reads one sub-capability at a time, driven by each reader's VersionRead event. For each, it tries the
/// readers listed in the layout in order until one returns a non-zero version. When the queue is
/// empty or cancellation is seen, it raises VersionsRead.
/// </summary>
class VersionedSubCapabilityReader
{
    /// <summary>
    /// The node, the communication manager and the token are handed unchanged to every reader's
    /// Start call.
    /// </summary>
    private readonly NetworkNode _node;
    private readonly ICommunicationManager _commManager;
    /// <summary>
    /// Checked only between reads; a reader that is already running gets the same token through
    /// Start and handles it itself.
    /// </summary>
    private readonly CancellationToken _cancellationToken;

    /// <summary>
    /// Maps each sub-capability to the readers to try, in list order; rebuilt by every Initialize
    /// call, so reader instances are not shared between runs.
    /// </summary>
    private Dictionary<SubCapability, List<CapabilityReader>> _layout;
    /// <summary>
    /// Replaced by a new queue whenever a sub-capability is put back, so code must always read the
    /// field rather than keep a reference to an older queue.
    /// </summary>
    private Queue<SubCapability> _subCapabilitiesToRead;
    private SubCapability _subCapabilityBeingRead;
    /// <summary>
    /// Set just before Start and read by the handler when its event arrives, so the handler reads
    /// results from this field rather than from the event sender.
    /// </summary>
    private CapabilityReader _currentReader;
    /// <summary>
    /// Position in the current sub-capability's reader list; it carries over when a sub-capability
    /// is put back and is reset only when a result is recorded.
    /// </summary>
    private int _readerIndex;

    internal VersionedSubCapabilityReader(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        _node = node;
        _commManager = commManager;
        _cancellationToken = cancellationToken;
        // Starts at the same value that each result restores below, so every
        // sub-capability begins with the first reader in its list.
        _readerIndex = ResourceAccess.GetInt(2);
    }

    /// <summary>
    /// Replaced with a new list on each Initialize, so a list obtained from an earlier run keeps
    /// that run's results.
    /// </summary>
    private List<VersionedSubCapability> _subCapabilitiesVersions;
    internal List<VersionedSubCapability> VersionedSubCapabilities
    {
        get => _subCapabilitiesVersions;
        private set => _subCapabilitiesVersions = value;
    }

    /// <summary>
    /// Raised once per run, when the queue runs out or cancellation is seen; with an empty input
    /// list it fires synchronously inside Initialize.
    /// </summary>
    internal event EventHandler<EventArgs> VersionsRead;

    /// <summary>
    /// The queue copies the caller's list, so later changes to that list do not affect the run; a
    /// null list makes the Queue constructor throw ArgumentNullException, and a duplicated entry is
    /// read, and recorded, once per occurrence.
    /// </summary>
    internal void Initialize(List<SubCapability> subCapabilities)
    {
        // Each sub-capability passed in must be a key of this layout, otherwise the dictionary
        // indexer in ReadNextSubCapabilityVersion throws KeyNotFoundException.
        _layout = GetLayout();
        VersionedSubCapabilities = new List<VersionedSubCapability>();
        _subCapabilitiesToRead = new Queue<SubCapability>(subCapabilities);

        // Starts the chain; the rest of the run is driven from ReadVersionOfCurrentSubCapability.
        ReadNextSubCapabilityVersion();
    }

    /// <summary>
    /// Either finishes the run or starts exactly one reader; it is called from Initialize and again
    /// at the end of every handler call.
    /// </summary>
    private void ReadNextSubCapabilityVersion()
    {
        // Clearing the queue leaves it empty, so nothing further is started; results already
        // recorded stay in VersionedSubCapabilities.
        if (_cancellationToken.IsCancellationRequested)
        {
            _subCapabilitiesToRead.Clear();
            RaiseSubCapabilitiesVersionsReadEvent();

            return;
        }

        // An empty queue is the normal end of a run; VersionsRead is then raised exactly once from
        // this path.
        if (!_subCapabilitiesToRead.Any())
        {
            RaiseSubCapabilitiesVersionsReadEvent();

            return;
        }

        // Dequeue takes whatever is at the front, which after a put-back is the rebuilt queue's
        // front item.
        _subCapabilityBeingRead = _subCapabilitiesToRead.Dequeue();

        // Uses the shared reader index to pick which reader in this sub-capability's list runs
        // now.
        _currentReader = _layout[_subCapabilityBeingRead][_readerIndex];

        // Subscribes before Start, so a VersionRead raised during Start is not missed. If readers
        // raise VersionRead synchronously, the whole chain runs on one call stack, and the stack grows
        // with the number of sub-capabilities.
        _currentReader.VersionRead += ReadVersionOfCurrentSubCapability;
        _currentReader.Start(_node, _commManager, _cancellationToken);
    }

    /// <summary>
    /// Handles completion of the reader started last and decides between retrying, recording and
    /// finishing.
    /// </summary>
    private void ReadVersionOfCurrentSubCapability(object sender, EventArgs eventArgs)
    {
        // Unsubscribes first, so a later VersionRead from this reader instance does not re-enter the
        // handler. The same instance stays in the layout and may be started again.
        _currentReader.VersionRead -= ReadVersionOfCurrentSubCapability;

        // Cancellation seen here drops the reader's result without recording it.
        if (_cancellationToken.IsCancellationRequested)
        {
            _subCapabilitiesToRead.Clear();
            RaiseSubCapabilitiesVersionsReadEvent();

            return;
        }

        // A reader that reports zero for both LastLocation and ContentVersion is treated as having
        // found nothing; any non-zero field counts as a result and skips the retry.
        if (_currentReader.Version.LastLocation == 0 && _currentReader.Version.ContentVersion == 0)
        {
            // Advances the index before the bounds check, so the check asks whether another reader
            // exists after the one that just ran.
            DetermineNextReaderIndex();

            // For example, a sub-capability with two readers whose first reader reports zeros is
            // put back and read again with the next reader while the advanced index is still below
            // the list Count of 2; once the index is past the end, control falls through and the
            // zero version is recorded.
            if (_readerIndex < _layout[_subCapabilityBeingRead].Count)
            {
                // The index is deliberately left advanced here, so the next read of this
                // sub-capability uses the following reader.
                RequeueCurrentSubCapability();
                ReadNextSubCapabilityVersion();

                return;
            }
        }

        // Resetting before moving on means the next sub-capability starts again from the start of
        // its own reader list.
        _readerIndex = ResourceAccess.GetInt(2);

        // Reached both for a real result and for a zero result once every reader has been tried,
        // so every sub-capability that completes without cancellation gets exactly one entry.
        AddFeatureInfoToList();

        ReadNextSubCapabilityVersion();
    }

    /// <summary>
    /// The step size comes from ResourceAccess; with a larger step, readers in between are skipped.
    /// </summary>
    private void DetermineNextReaderIndex()
    {
        _readerIndex += ResourceAccess.GetInt(5);
    }

    /// <summary>
    /// Queue has no insert operation, so the queue is copied to a list, the sub-capability is
    /// inserted, and a new queue is built from it.
    /// </summary>
    private void RequeueCurrentSubCapability()
    {
        var currentSubCapabilitiesToRead = _subCapabilitiesToRead.ToList();
        // The insert position is the same ResourceAccess value used as the starting reader index;
        // the other queued items keep their relative order.
        currentSubCapabilitiesToRead.Insert(ResourceAccess.GetInt(2), _subCapabilityBeingRead);
        _subCapabilitiesToRead = new Queue<SubCapability>(currentSubCapabilitiesToRead);
    }

    /// <summary>
    /// Records the sub-capability together with the memory bank id and version of the reader that
    /// finished it, in completion order.
    /// </summary>
    private void AddFeatureInfoToList()
    {
        VersionedSubCapabilities.Add(new VersionedSubCapability
        {
            SubCapability = _subCapabilityBeingRead,
            MemoryBankId = _currentReader.MemoryBankId,
            Version = _currentReader.Version
        });
    }

    /// <summary>
    /// With no subscriber the run ends silently, and results are reachable only through
    /// VersionedSubCapabilities.
    /// </summary>
    private void RaiseSubCapabilitiesVersionsReadEvent()
    {
        // Copying the delegate to a local keeps the null check and the call on the same delegate,
        // even if a handler is removed in between.
        var handler = VersionsRead;

        if (handler == null)
        {
            return;
        }

        handler(this, new EventArgs());
    }

    /// <summary>
    /// Builds a new dictionary and new reader instances on each call.
    /// </summary>
    private Dictionary<SubCapability, List<CapabilityReader>> GetLayout()
    {
        // A collection initializer calls Add for each entry, so two keys that cast to the same
        // SubCapability would make Add throw ArgumentException. Most entries list one reader; the
        // entries keyed by ResourceAccess.GetInt(71) and ResourceAccess.GetInt(74) list two, tried
        // in the order written. One entry uses VersionedMemoryBankReader and one uses EmptyReader.
        var layout = new Dictionary<SubCapability, List<CapabilityReader>>
        {
            { (SubCapability)ResourceAccess.GetInt(44), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5))}},
            { (SubCapability)ResourceAccess.GetInt(28), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(71), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(14)), new MemoryBankReader(ResourceAccess.GetInt(38), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(26), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))}},
            { (SubCapability)ResourceAccess.GetInt(27), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))}},
            { (SubCapability)ResourceAccess.GetInt(51), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(7))}},
            { (SubCapability)ResourceAccess.GetInt(30), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(29))}},
            { (SubCapability)ResourceAccess.GetInt(53), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(6))}},
            { (SubCapability)ResourceAccess.GetInt(48), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(43))}},
            { (SubCapability)ResourceAccess.GetInt(36), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(15))}},
            { (SubCapability)ResourceAccess.GetInt(37), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(11))}},
            { (SubCapability)ResourceAccess.GetInt(34), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(12))}},
            { (SubCapability)ResourceAccess.GetInt(32), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(47))}},
            { (SubCapability)ResourceAccess.GetInt(39), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(44))}},
            { (SubCapability)ResourceAccess.GetInt(38), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(50))}},
            { (SubCapability)ResourceAccess.GetInt(49), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(52))}},
            { (SubCapability)ResourceAccess.GetInt(54), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(86))}},
            { (SubCapability)ResourceAccess.GetInt(55), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(33))}},
            { (SubCapability)ResourceAccess.GetInt(70), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(35))}},
            { (SubCapability)ResourceAccess.GetInt(41), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(64))}},
            { (SubCapability)ResourceAccess.GetInt(42), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(21))}},
            { (SubCapability)ResourceAccess.GetInt(16), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(24))}},
            { (SubCapability)ResourceAccess.GetInt(17), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(76))}},
            { (SubCapability)ResourceAccess.GetInt(23), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(124), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(56), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(124), ResourceAccess.GetInt(10))}},
            { (SubCapability)ResourceAccess.GetInt(57), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(124), ResourceAccess.GetInt(10))}},
            { (SubCapability)ResourceAccess.GetInt(73), new List<CapabilityReader>{new VersionedMemoryBankReader(ResourceAccess.GetInt(124), ResourceAccess.GetInt(7))}},
            { (SubCapability)ResourceAccess.GetInt(59), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(124), ResourceAccess.GetInt(6))}},
            { (SubCapability)ResourceAccess.GetInt(58), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(124), ResourceAccess.GetInt(85))}},
            { (SubCapability)ResourceAccess.GetInt(60), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(124), ResourceAccess.GetInt(12))}},
            { (SubCapability)ResourceAccess.GetInt(61), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(125), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(65), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(125), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(68), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))}},
            { (SubCapability)ResourceAccess.GetInt(20), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))}},
            { (SubCapability)ResourceAccess.GetInt(62), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(126), ResourceAccess.GetInt(4))}},
            { (SubCapability)ResourceAccess.GetInt(22), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(126), ResourceAccess.GetInt(11))}},
            { (SubCapability)ResourceAccess.GetInt(75), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(126), ResourceAccess.GetInt(12))}},
            { (SubCapability)ResourceAccess.GetInt(50), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(49), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(5), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(55), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(0), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(70), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(14), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(31), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(10), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(41), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(7), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(42), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(29), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(17), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(4), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(84), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(6), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(107), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(43), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(9), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(85), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(168), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(11), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(1), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(12), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(1), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(47), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(105), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(67), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(169), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(46), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(170), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(86), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(101), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(52), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(16), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(31), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(26))}},
            { (SubCapability)ResourceAccess.GetInt(33), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(171), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(35), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(172), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(87), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(5), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(63), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(91), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(1), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(135), ResourceAccess.GetInt(7))}},
            { (SubCapability)ResourceAccess.GetInt(64), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))}},
            { (SubCapability)ResourceAccess.GetInt(21), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(77))}},
            { (SubCapability)ResourceAccess.GetInt(24), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(78))}},
            { (SubCapability)ResourceAccess.GetInt(69), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(54), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(74), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(18), ResourceAccess.GetInt(2)), new MemoryBankReader(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))}},
            { (SubCapability)ResourceAccess.GetInt(76), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(96), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(77), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(93), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(78), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(57), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(79), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(173), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(45), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(174), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(88), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(175), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(18), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(176), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(15), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(177), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(25), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(132), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(40), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(132), ResourceAccess.GetInt(10))}},
            { (SubCapability)ResourceAccess.GetInt(82), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(134), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(99), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(132), ResourceAccess.GetInt(7))}},
            { (SubCapability)ResourceAccess.GetInt(66), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(133), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(83), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(134), ResourceAccess.GetInt(7))}},
            { (SubCapability)ResourceAccess.GetInt(101), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(178), ResourceAccess.GetInt(2))}},
            { (SubCapability)ResourceAccess.GetInt(84), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(135), ResourceAccess.GetInt(14))}},
            { (SubCapability)ResourceAccess.GetInt(105), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(136), ResourceAccess.GetInt(47))}},
            { (SubCapability)ResourceAccess.GetInt(107), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(135), ResourceAccess.GetInt(10))}},
            { (SubCapability)ResourceAccess.GetInt(9), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(135), ResourceAccess.GetInt(29))}},
            { (SubCapability)ResourceAccess.GetInt(110), new List<CapabilityReader>{new MemoryBankReader(ResourceAccess.GetInt(137), ResourceAccess.GetInt(10))}},
            { (SubCapability)ResourceAccess.GetInt(72), new List<CapabilityReader>{new EmptyReader()}},
        };

        // Each list is indexed by _readerIndex, so the order within a list sets the order in which
        // readers are tried.
        return layout;
    }
}
