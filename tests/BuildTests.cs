/*
 * Smoke tests check that the site answers and that voters reach the database through both the
 * add-voter form and the repository.
 */
using System.Linq;
using WebVALLERO.Models;
using Xunit;

public class BuildTests : SiteTest
{
    [Fact]
    public void HomePageAnswers()
    {
        Assert.Contains("/Home/SignUp", this.Get(""));
    }

    [Fact]
    public void AddVoterSavesTheVoter()
    {
        string name = Unique();
        this.LogInAdmin();
        this.Post("Admin/AddVoter", "Name=" + name + "&Cnic=1&password=p&City=Lahore");
        // The City posted in the form must reach the Voters table, where the row is found by the
        // unique name.
        Assert.Equal("Lahore", new Database1Entities().Voters.Single(v => v.Name == name).City);
    }

    [Fact]
    public void VoterRepositryKeepsVoters()
    {
        var repositry = new VoterRepositry();
        string name = Unique();
        Voter voter = repositry.Add(new Voter { Name = name, Cnic = "1", password = "p" });
        Assert.Equal(name, repositry.Get(voter.Id).Name);
        voter.City = "Multan";
        Assert.True(repositry.Update(voter));
        Assert.Equal("Multan", repositry.GetAll().Single(v => v.Name == name).City);
        Assert.True(repositry.logInVoterDB(new Voter { Name = name, password = "p" }));
        Assert.False(repositry.logInVoterDB(new Voter { Name = name, password = "wrong" }));
        // After Remove, Get gives null and Update reports false for the row that is gone.
        repositry.Remove(voter.Id);
        Assert.Null(repositry.Get(voter.Id));
        Assert.False(repositry.Update(voter));

        // The candidate is added through AdminRepositry but read back through VoterRepositry, by
        // list and by name.
        new AdminRepositry().AddCandidate(new Candidate { Name = name, Cnic = "2", symbol = "s", Account = "a" });
        Assert.Contains(repositry.GetAllCandidate(), c => c.Name == name);
        Assert.Equal("2", repositry.GetCandidate(name).Cnic);
    }
}
