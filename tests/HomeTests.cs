/*
 * Checks the Home controller's pages over HTTP: sign-up and its name check, sign-in, the candidate
 * lists, log-out, results and the admin-only voter details. Each test makes its rows directly with
 * the repositories or the database context and then looks for them in the answered page.
 */
using System.Linq;
using WebVALLERO.Models;
using Xunit;

public class HomeTests : SiteTest
{
    [Fact]
    public void SignUpSavesTheVoterThatCheckUserNameThenFinds()
    {
        Assert.Contains("/Home/checkUserName?u=", this.Get("Home/SignUp"));
        string name = Unique();
        // checkUserName answers the text false for an unknown name, and true once signUpDb has
        // saved it.
        Assert.Equal("false", this.Get("Home/checkUserName?u=" + name));
        var response = this.Post("Home/signUpDb", "user_name=" + name + "&password=p&Cnic=42");
        // The client follows the redirect, so the response's request URI is where the browser
        // landed, here the home page.
        Assert.Equal("/", response.RequestMessage.RequestUri.AbsolutePath);
        Assert.Equal("true", this.Get("Home/checkUserName?u=" + name));
        // The stored password must differ from the typed p.
        Assert.NotEqual("p", new VoterRepositry().GetAll().Single(v => v.Name == name).password);
    }

    [Fact]
    public void SignInLandsOnIndexForAKnownVoterAndOnSignUpForAnUnknownOneOrAWrongPassword()
    {
        string name = Unique();
        new VoterRepositry().Add(new Voter { Name = name, Cnic = "1", password = "p" });
        Assert.Contains("action=\"/Home/signInLog\"", this.Get("Home/signIn"));
        Assert.Equal("/", this.Post("Home/signInLog", "user_name=" + name + "&password=p").RequestMessage.RequestUri.AbsolutePath);
        // Without a password, a known voter is sent to SignUp, just like an unknown one.
        Assert.Equal("/Home/SignUp", this.Post("Home/signInLog", "user_name=" + name).RequestMessage.RequestUri.AbsolutePath);
        var unknown = this.Post("Home/signInLog", "user_name=" + Unique());
        Assert.Equal("/Home/SignUp", unknown.RequestMessage.RequestUri.AbsolutePath);
        Assert.Contains("/Home/signUpDb", Body(unknown));
    }

    [Fact]
    public void PartiesListsTheCandidatesAndTheirDetails()
    {
        string name = Unique();
        new AdminRepositry().AddCandidate(new Candidate { Name = name, Cnic = "C" + name, symbol = "s", Account = "a" });
        Assert.Contains("/Home/GetCandidateOn?u=", this.Get("Home/parties"));
        // GetCandidate answers JSON holding Name properties, and GetCandidateOn finds one
        // candidate by the name given in u.
        Assert.Contains("\"Name\":\"" + name + "\"", this.Get("Home/GetCandidate"));
        Assert.Contains("\"Cnic\":\"C" + name + "\"", this.Get("Home/GetCandidateOn?u=" + name));
    }

    [Fact]
    public void LogInOptionsLinksTheVoterAndAdminLogIns()
    {
        string page = this.Get("Home/logInOptions");
        Assert.Contains("/Voter/logInVoter", page);
        Assert.Contains("/Admin/logInAdmin", page);
    }

    [Fact]
    public void LogOutLandsOnIndexAndEndsTheAdminsSession()
    {
        this.LogInAdmin();
        // Logging out shows the index page that links parties, and afterwards the admin-only page
        // shows the admin login form.
        Assert.Contains("/Home/parties", this.Get("Home/LOgOut"));
        Assert.Contains("action=\"/Admin/logInAdmin\"", this.Get("Home/VoterDetails"));
    }

    [Fact]
    public void ResultsVotersAndCandidatesShowTheirRowsAndVotersOnlyToAnAdmin()
    {
        string name = Unique();
        new VoterRepositry().Add(new Voter { Name = name, Cnic = "1", password = "p" });
        new AdminRepositry().AddCandidate(new Candidate { Name = name, Cnic = "1", symbol = "s", Account = "a" });
        using (var d = new Database1Entities())
        {
            // The results page must list NationalAssembly rows; here one is numbered with the
            // unique name and has 3 votes.
            d.NationalAssemblies.Add(new NationalAssembly { NationalAssemblyNo = name, VotesNo = 3 });
            d.SaveChanges();
        }
        Assert.Contains("<td>" + name + "</td>", this.Get("Home/NAResult"));
        // Voter details stay hidden until this browser logs in as admin.
        Assert.DoesNotContain("<td>" + name + "</td>", this.Get("Home/VoterDetails"));
        this.LogInAdmin();
        Assert.Contains("<td>" + name + "</td>", this.Get("Home/VoterDetails"));
        Assert.Contains("<td>" + name + "</td>", this.Get("Home/CandidateDetails"));
    }
}
