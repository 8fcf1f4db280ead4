/*
 * Tests EventCenter, a static registry of listeners per EventType, with delegates that take no
 * argument and one argument. Its state lives for the whole run, so each test uses its own event
 * numbers and removes what it adds.
 */
using System;
using Xunit;

public class EventCenterTests
{
    [Fact]
    public void ListenersAreAddedBroadcastAndRemovedWithOrWithoutAnArgument()
    {
        EventType plain = (EventType)1;
        EventType withArgument = (EventType)2;
        int calls = 0;
        string received = null;
        CallBack count = () => calls++;
        CallBack<string> take = arg => received = arg;

        EventCenter.AddListener(plain, count);
        // The same delegate added twice is called twice, so one broadcast brings calls to 2.
        EventCenter.AddListener(plain, count);
        EventCenter.AddListener(withArgument, take);
        EventCenter.BroadCast(plain);
        EventCenter.BroadCast(withArgument, "level");
        Assert.Equal(2, calls);
        Assert.Equal("level", received);

        EventCenter.RemoveListener(plain, count);
        // Each removal takes one of the two copies, so the broadcast after both adds nothing.
        EventCenter.RemoveListener(plain, count);
        EventCenter.RemoveListener(withArgument, take);
        EventCenter.BroadCast(plain);
        Assert.Equal(2, calls);

        // Once its last listener is gone, the event takes listeners of another type.
        CallBack<int> add = n => calls += n;
        EventCenter.AddListener(plain, add);
        // The int listener adds 5 to the 2 counted before, giving 7.
        EventCenter.BroadCast(plain, 5);
        Assert.Equal(7, calls);
        EventCenter.RemoveListener(plain, add);
    }

    [Fact]
    public void MixedDelegateTypesAndBadRemovalsThrow()
    {
        EventType e = (EventType)3;
        CallBack listener = () => { };
        EventCenter.AddListener(e, listener);

        // Adding, broadcasting or removing with a delegate type other than the registered one
        // throws a plain Exception, the exact type Assert.Throws checks.
        Assert.Throws<Exception>(() => EventCenter.AddListener<int>(e, n => { }));
        Assert.Throws<Exception>(() => EventCenter.BroadCast(e, 1));
        Assert.Throws<Exception>(() => EventCenter.RemoveListener<int>(e, n => { }));
        // Removing from an event with no listeners throws, as does removing again once the last
        // one is gone.
        Assert.Throws<Exception>(() => EventCenter.RemoveListener((EventType)4, listener));

        EventCenter.RemoveListener(e, listener);
        Assert.Throws<Exception>(() => EventCenter.RemoveListener(e, listener));
    }
}
