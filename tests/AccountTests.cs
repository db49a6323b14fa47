using System.IO;
using UnityEngine;
using Xunit;
using static GameRun;

public class AccountTests
{
    static readonly string data = Folder();

    /// <summary>
    /// The server stand-in on a data folder of its own, with one user and the news.
    /// </summary>
    static AccountTests()
    {
        File.WriteAllText(Path.Combine(data, "users.txt"), "1\talice\tsecret\t1500\n");
        File.WriteAllText(Path.Combine(data, "news.txt"), "Crates|New crates are here\n");
        Server.Start(data);
    }

    [Fact]
    public void NewUserAndBackSwitchThePanels()
    {
        Start(Folder());
        Run("click New User");
        Assert.True(Shown("RegisterPanel"));
        Assert.False(Shown("LoginPanel"));
        Run("click Back");
        Assert.True(Shown("LoginPanel"));
        Assert.False(Shown("RegisterPanel"));
    }

    [Fact]
    public void RegisterAddsTheUserToTheServer()
    {
        Start(Folder());
        Run("click New User", "set RegisterUsername = bob", "set RegisterPassword = hunter2", "click Register");
        // A registered user is written to the server's file with 0 BP after the name and password.
        Assert.Contains("\tbob\thunter2\t0", File.ReadAllText(Path.Combine(data, "users.txt")));
    }

    [Fact]
    public void LoginTakesTheUsersBpFromTheServer()
    {
        Start(Folder());
        string log = Output("set Username = alice", "set Password = secret", "click Login", "wait 0.1");
        Assert.Equal(1500f, Values.BP);
        Assert.Contains("You have 1500 BP", log);
        Assert.False(Shown("LoginPanel"));
    }

    [Fact]
    public void WrongPasswordOrUnknownUserChangesNothing()
    {
        // Both failed logins must leave untouched the 7 BP saved before the start.
        Start(Folder(), () => PlayerPrefs.SetFloat("BP", 7f));
        Run("set Username = alice", "set Password = wrong", "click Login", "wait 0.1", "set Username = nobody", "set Password = secret", "click Login", "wait 0.1");
        Assert.Equal(7f, Values.BP);
        Assert.True(Shown("LoginPanel"));
    }

    [Fact]
    public void NewsIsFetchedOnStart()
    {
        Start(Folder());
        Assert.Contains("Header : Crates Text : New crates are here", Output("wait 0.1"));
    }
}
