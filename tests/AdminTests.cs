/*
 * Drives the Admin controller through the running site, and each test uses fresh names from Unique
 * so that rows left by earlier runs don't collide. The tests check that admin-only actions change
 * nothing for a browser that has not logged in as admin. They check that stored passwords differ
 * from the ones typed, and which page a wrong password gives.
 */
using System.Linq;
using WebVALLERO.Models;
using Xunit;

public class AdminTests : SiteTest
{
    [Fact]
    public void OnlyAnAdminSignsUpAnAdminWhoLogsInAndAWrongPasswordShowsSignUp()
    {
        string name = Unique();
        // This second browser has its own cookies, and only it logs in as admin, so this browser
        // stays a guest.
        var admin = new AdminTests();
        admin.LogInAdmin();
        // The guest browser posts this, so no admin may be created: logging in with that name must
        // still land on the sign-up form.
        this.Post("Admin/SignUpAdmin", "Name=" + name + "&Password=pw&Cnic=9&SecretCode=s");
        Assert.Contains("action=\"/Admin/SignUpAdmin\"", Body(this.Post("Admin/logInAdmin", "Name=" + name + "&password=pw")));
        admin.Post("Admin/SignUpAdmin", "Name=" + name + "&Password=pw&Cnic=9&SecretCode=s");
        // The row read back by the unique name must not hold the password as it was typed.
        Assert.NotEqual("pw", new Database1Entities().Admins.Single(a => a.Name == name).Password);
        string wrong = Body(this.Post("Admin/logInAdmin", "Name=" + name + "&password=bad"));
        Assert.Contains("action=\"/Admin/SignUpAdmin\"", wrong);
        // A wrong password must not show the admin's menu, only the sign-up form.
        Assert.DoesNotContain("/Admin/AddVoter", wrong);
        string right = Body(this.Post("Admin/logInAdmin", "Name=" + name + "&password=pw"));
        Assert.Contains("/Admin/DeleteCandidate", right);
        Assert.Contains("/Home/VoterDetails", right);
    }

    [Fact]
    public void AddCandidateSavesTheCandidate()
    {
        string name = Unique();
        this.LogInAdmin();
        this.Post("Admin/AddCandidate", "Name=" + name + "&Cnic=5&symbol=bat&Account=a&NationalAssembly=127");
        // The NationalAssembly value posted in the form is read back through the repository by the
        // candidate's name.
        Assert.Equal("127", new VoterRepositry().GetCandidate(name).NationalAssembly);
    }

    [Fact]
    public void AnEmptyRequiredFieldSavesNothing()
    {
        string cnic = Unique();
        this.LogInAdmin();
        // Name is left empty, so the voter must not be saved, and the unique Cnic would find any
        // row that was.
        this.Post("Admin/AddVoter", "Name=&Cnic=" + cnic + "&password=p");
        Assert.DoesNotContain(new VoterRepositry().GetAll(), v => v.Cnic == cnic);
    }

    [Fact]
    public void UpdateVoterShowsAndChangesTheVoterOfTheCnicOnlyToAnAdmin()
    {
        new VoterRepositry().Add(new Voter { Name = Unique(), Cnic = "12345-1234567-1", password = "p" });
        // Before logging in, the update page must not show the voter's Cnic.
        Assert.DoesNotContain("value=\"12345-1234567-1\"", this.Get("Admin/UpdateVoter"));
        this.LogInAdmin();
        Assert.Contains("value=\"12345-1234567-1\"", this.Get("Admin/UpdateVoter"));
        string name = Unique();
        this.Post("Admin/UpdateVoter", "Cnic=12345-1234567-1&Name=" + name + "&password=q&City=Karachi&PollingStation=PS1&ProvincialAssembly=PP1");
        Assert.Contains("value=\"" + name + "\"", this.Get("Admin/UpdateVoter"));
        Voter voter = new VoterRepositry().GetAll().First(v => v.Cnic == "12345-1234567-1");
        Assert.Equal(new[] { name, "Karachi", "PS1", "PP1" }, new[] { voter.Name, voter.City, voter.PollingStation, voter.ProvincialAssembly });
        // The new password q must let the voter log in under the new name.
        Assert.True(new VoterRepositry().logInVoterDB(new Voter { Name = name, password = "q" }));
    }

    [Fact]
    public void DeleteRemovesEveryVoterAndCandidateOfTheNameOnlyForAnAdmin()
    {
        string name = Unique();
        // Two voters and two candidates share the name, so each delete below must remove all of
        // them and not only the first.
        for (int i = 0; i < 2; i++)
        {
            new VoterRepositry().Add(new Voter { Name = name, Cnic = "1", password = "p" });
            new AdminRepositry().AddCandidate(new Candidate { Name = name, Cnic = "1", symbol = "s", Account = "a" });
        }
        // This is posted before logging in, so both voters must remain.
        this.Post("Admin/DeleteVoter", "Name=" + name);
        Assert.Equal(2, new VoterRepositry().GetAll().Count(v => v.Name == name));
        this.LogInAdmin();
        this.Post("Admin/DeleteVoter", "Name=" + name);
        this.Post("Admin/DeleteCandidate", "Name=" + name);
        Assert.DoesNotContain(new VoterRepositry().GetAll(), v => v.Name == name);
        Assert.Null(new VoterRepositry().GetCandidate(name));
    }
}
