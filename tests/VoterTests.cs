/*
 * Checks the Voter controller: the sign-up page and name check, log-in, casting a national vote,
 * the candidate list and log-out. LogIn saves a new voter in a given assembly and logs this
 * browser in, requiring the cast-vote link to appear. A cast vote is checked both on the voter's
 * row and in the NationalAssembly tally.
 */
using System.Linq;
using WebVALLERO.Models;
using Xunit;

public class VoterTests : SiteTest
{
    /// <summary>
    /// Returns the new voter's name; the assembly given decides which candidates that voter is
    /// offered.
    /// </summary>
    private string LogIn(string nationalAssembly)
    {
        string name = Unique();
        new VoterRepositry().Add(new Voter { Name = name, Cnic = "1", password = "p", NationalAssembly = nationalAssembly });
        Assert.Contains("/Voter/CastVote", Body(this.Post("Voter/logInVoter", "Name=" + name + "&password=p")));
        return name;
    }

    [Fact]
    public void SignUpVoterPostsToSignUpDbAndCheckFindsTheName()
    {
        string page = this.Get("Voter/signUpVoter");
        Assert.Contains("action=\"/Home/signUpDb\"", page);
        Assert.Contains("/Voter/Check?u=", page);
        string name = this.LogIn("1");
        Assert.Equal("true", this.Get("Voter/Check?u=" + name));
        Assert.Equal("false", this.Get("Voter/Check?u=" + Unique()));
    }

    [Fact]
    public void AWrongPasswordShowsSignUpVoter()
    {
        string name = this.LogIn("1");
        // A fresh browser tries the wrong password, so this browser's logged-in session plays no
        // part.
        string page = Body(new VoterTests().Post("Voter/logInVoter", "Name=" + name + "&password=bad"));
        Assert.Contains("/Voter/Check?u=", page);
        Assert.DoesNotContain("/Voter/CastVote", page);
    }

    [Fact]
    public void CastedVoteSavesTheVoteOnlyInTheVotersOwnAssembly()
    {
        // The seat is unique, so its tally starts empty and only the votes cast in this test
        // count.
        string seat = Unique(), candidate = Unique(), elsewhere = Unique();
        new AdminRepositry().AddCandidate(new Candidate { Name = candidate, Cnic = candidate, symbol = "s", Account = "a", NationalAssembly = seat });
        new AdminRepositry().AddCandidate(new Candidate { Name = elsewhere, Cnic = elsewhere, symbol = "s", Account = "a", NationalAssembly = "2" });
        // Another browser casts the first vote for the candidate, so this voter's vote must add to
        // an existing tally row.
        var other = new VoterTests();
        other.LogIn(seat);
        other.Get("Voter/CastedVote?u=" + candidate);
        string name = this.LogIn(seat);
        string page = this.Get("Voter/CastVote");
        Assert.Contains("/Voter/CastedVote?u=" + candidate, page);
        Assert.DoesNotContain(elsewhere, page);
        // A candidate of another assembly must be refused, which leaves NationalVote null.
        this.Get("Voter/CastedVote?u=" + elsewhere);
        Assert.Null(new VoterRepositry().GetAll().Single(v => v.Name == name).NationalVote);
        this.Get("Voter/CastedVote?u=" + candidate);
        Assert.Contains(name + " voted for: " + candidate, this.Get("Voter/CheckVote"));
        Assert.Equal(candidate, new VoterRepositry().GetAll().Single(v => v.Name == name).NationalVote);
        using (var d = new Database1Entities())
        {
            // The count 2 is one vote from the other browser plus one from this voter, and the
            // refused candidate gets no row at all.
            Assert.Equal(2, d.NationalAssemblies.Single(n => n.NationalAssemblyNo == seat && n.CandidateCnic == candidate).VotesNo);
            Assert.False(d.NationalAssemblies.Any(n => n.CandidateCnic == elsewhere));
        }
    }

    [Fact]
    public void GetCandidateAnswersTheVotersAssembly()
    {
        string name = Unique(), elsewhere = Unique();
        // Both candidates share Cnic 1 and differ only in assembly, so the list must be filtered
        // by the logged-in voter's 128.
        new AdminRepositry().AddCandidate(new Candidate { Name = name, Cnic = "1", symbol = "s", Account = "a", NationalAssembly = "128" });
        new AdminRepositry().AddCandidate(new Candidate { Name = elsewhere, Cnic = "1", symbol = "s", Account = "a", NationalAssembly = "127" });
        this.LogIn("128");
        string json = this.Get("Voter/GetCandidate");
        Assert.Contains(name, json);
        Assert.DoesNotContain(elsewhere, json);
    }

    [Fact]
    public void LogOutLandsOnHomeIndexAndEndsTheSession()
    {
        string name = this.LogIn("1");
        Assert.Contains("/Home/parties", this.Get("Voter/LOgOut"));
        // After log-out, CheckVote no longer knows the voter, so the name is absent.
        Assert.DoesNotContain(name, this.Get("Voter/CheckVote"));
    }
}
