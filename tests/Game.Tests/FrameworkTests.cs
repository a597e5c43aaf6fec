/*
 * Checks the service framework and the level state machine's transition actions. Services are
 * awaited through their AwakeEx coroutines, clients are told of changes only once ready, and a
 * missing required service is logged but blocks nothing. Transition actions run per state pair in
 * order, and are removed by their delegate.
 */
using System.Collections;
using System.Collections.Generic;
using TordeRel;
using UnityEngine;
using Xunit;

public class FrameworkTests : SceneTest
{
    class SlowService : InitializationBehaviour
    {
        protected override IEnumerable AwakeEx()
        {
            // WaitAll runs the base AwakeEx and the half-second wait together, so this service is
            // ready only 0.5 s after load.
            yield return WaitAll(base.AwakeEx(), Wait());
        }

        static IEnumerable Wait()
        {
            yield return new WaitForSeconds(0.5f);
        }
    }

    class Client : InitializationBehaviour
    {
        public SlowService slowService;
        public Pauser pauser;
        public bool isReady;
        public List<string> changes = new List<string>();

        protected override IEnumerable AwakeEx()
        {
            // The test reads slowService straight after load, so GetService assigns it at once,
            // while isReady waits until the services have finished their own AwakeEx.
            yield return WaitAll(base.AwakeEx(), GetService(out slowService), TryGetService(out pauser));
            isReady = true;
        }

        protected override void OnServiceChanged()
        {
            changes.Add(HasChanged(pauser) + "/" + HasChanged(slowService));
        }
    }

    [Fact]
    public void AServicesAwakeExIsAwaitedThenChangesReachItsObservers()
    {
        Client client = null;
        Pauser pauser = null;
        Host.LoadScene("Level", () =>
        {
            client = Add<Client>("Client");
            Add<SlowService>("Slow");
            pauser = Add<Pauser>("Pauser");
        });
        Assert.NotNull(client.slowService);
        // At 0.45 s the slow service is still waiting, and a pause made now reaches no observer.
        Host.Run(0.45f);
        Assert.False(client.isReady);
        pauser.isPaused = true;
        Assert.Empty(client.changes);

        Host.Run(0.1f);
        Assert.True(client.isReady);
        // Past 0.5 s the first notice reports both services changed; the one for the unpause
        // reports only the pauser.
        Assert.Equal(new[] { "True/True" }, client.changes);
        pauser.isPaused = false;
        Assert.Equal(new[] { "True/True", "True/False" }, client.changes);
    }

    [Fact]
    public void TransitionActionsRunInOrderForTheirPairAndRemoveTakesThemAllOff()
    {
        var machine = Add<LevelStateMachine>("Level");
        var calls = new List<string>();
        System.Action late = () => calls.Add("late");
        machine.Add(new LevelStateMachineTransitionAction(LevelState.Build, LevelState.Drive, late, 5));
        machine.Add(new LevelStateMachineTransitionAction(LevelState.Build, LevelState.Drive, () => calls.Add("early"), -10));
        machine.Add(new LevelStateMachineTransitionAction(LevelState.Drive, LevelState.Build, late));
        machine.Add(new LevelStateMachineTransitionAction(LevelState.StartBuild, LevelState.Build, () => calls.Add("build")));

        // The first change counts as StartBuild→Build, so "build" runs; on Build→Drive the action
        // with −10 runs before the one with 5.
        machine.ChangeState(LevelState.Build);
        machine.ChangeState(LevelState.Drive);
        Assert.Equal(new[] { "build", "early", "late" }, calls);
        Assert.Equal(LevelState.Drive, machine.state);

        // Removing the delegate drops both actions that hold it, for Build→Drive and for
        // Drive→Build.
        machine.Remove(late);
        calls.Clear();
        machine.ChangeState(LevelState.Build);
        machine.ChangeState(LevelState.Drive);
        Assert.Equal(new[] { "early" }, calls);
    }

    [Fact]
    public void AMissingServiceIsNullAndLogged()
    {
        var errors = new List<string>();
        Application.LogCallback log = (message, trace, type) => { if (type == LogType.Error) errors.Add(message); };
        Application.logMessageReceived += log;
        Client client = null;
        Host.LoadScene("Level", () => client = Add<Client>("Client"));
        Application.logMessageReceived -= log;

        Assert.Null(client.slowService);
        Assert.Null(client.pauser);
        // Both services are absent but only one error is logged, the GetService miss, and the
        // client still becomes ready.
        Assert.Single(errors);
        Assert.True(client.isReady);
    }
}
