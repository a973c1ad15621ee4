/*
 * Runs the example as a child process for each scenario and checks the lines it prints: the
 * startup ad messages, the popup state line printed after each command, the URLs opened, the kept
 * scores and how the app list is grouped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each test runs the built example as a user does, typing lines on its standard input.
public class Tests {
	/// <summary>
	/// Opened and Closed match the state line the example prints after each command frame; Opened
	/// is the popup shown with time stopped.
	/// </summary>
	const string Opened = "timeScale 0, lock True, camera True";
	const string Closed = "timeScale 1, lock False, camera False";
	static readonly string Dir = AppContext.BaseDirectory;

	static string[] Run(string input, string list = "links.txt"){
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(Dir, "Example.dll"));
		// The list is passed as a file URI so the stub WWW reads it from disk rather than over
		// HTTP.
		start.ArgumentList.Add(new Uri(Path.Combine(Dir, list)).AbsoluteUri);
		using Process p = Process.Start(start);
		p.StandardInput.Write(input);
		// Closing standard input makes the example's ReadLine return null, which ends its loop, so
		// ReadToEnd can finish.
		p.StandardInput.Close();
		return p.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void AdsStartWithABannerAtTheBottom(){
		Assert.Equal(new[] { "Ads initialised", "Banner SMART_BANNER at LowerCenter" }, Run("").Take(2));
	}

	[Fact]
	public void BannerHidesAndShows(){
		// TakeLast(4) works because each command prints its own line followed by one state line.
		Assert.Equal(new[] { "Banner hidden", Closed, "Banner shown", Closed }, Run("HideAds\nShowAds\n").TakeLast(4));
	}

	[Fact]
	public void InterstitialIsShownAndLoadedAgain(){
		Assert.Equal(new[] { "Interstitial shown", Closed, "Interstitial shown", Closed }, Run("DisplayInterstitial\nDisplayInterstitial\n").TakeLast(4));
	}

	[Fact]
	public void LogInOutSignsInThenShowsTheLeaderboard(){
		string[] output = Run("LogInOut\nLogInOut\n");
		Assert.Contains("PlayerPrefs clickSignIn=1", output);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: no score", output);
	}

	[Fact]
	public void ScoresCountOnlyWhileSignedIn(){
		// Only the 120 sent while signed in should be kept: 150 comes before LogInOut and 300
		// after Disconnect, and either one, had it counted, would show instead because the stub
		// keeps the highest score.
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 120", Run("submitScoreGPGS 150\nLogInOut\nsubmitScoreGPGS 120\nDisconnect\nsubmitScoreGPGS 300\ngetLeaderboardGPGS\n"));
	}

	[Fact]
	public void LinksOpenTheirUrls(){
		Assert.Equal(new[] { "OpenURL market://details?id=com.example.bike", "OpenURL https://m.facebook.com/examplegamestudio", "OpenURL market://search?q=pub:Example+Game+Studio" },
			Run("Rate\nshowFacebook\nshowMore\n").Where(l => l.StartsWith("OpenURL")));
	}

	[Fact]
	public void ExitNowQuits(){
		Assert.Equal(new[] { "Quit", Closed }, Run("exitNow\nHideAds\n").TakeLast(2));
	}

	[Fact]
	public void LoadingTheSceneAgainKeepsOneOfEach(){
		string[] output = Run("Load\n");
		Assert.Contains("Banner shown", output);
		// A second Load must still leave exactly one initialisation line.
		Assert.Single(output, l => l == "Ads initialised");
	}

	[Fact]
	public void AppListDropsBikeKeepsTheFirstFourAndGroupsInFours(){
		string[] output = Run("HideAds\n");
		string[][] groups = output.Where(l => l.StartsWith("Group: ")).Select(l => l.Substring(7).Split(" | ").Select(a => a.Split(' ')[0]).ToArray()).ToArray();
		// 13 distinct non-Bike names split into 4 + 4 + 4 + 1.
		Assert.Equal(new[] { 4, 4, 4, 1 }, groups.Select(g => g.Length));
		Assert.Equal(new[] { "Racer", "Puzzle", "Farm", "Chess" }, groups[0]);
		Assert.Equal(13, groups.SelectMany(g => g).Distinct().Count(n => !n.StartsWith("Bike")));
		Assert.Equal(Closed, output.Last());
	}

	[Theory]
	[InlineData("links.txt")]
	[InlineData("missing.txt")]
	[InlineData("short.txt")]
	public void EscapeOpensAndClosesThePopupOnceTheListHasLoaded(string list){
		// short.txt is rewritten in every case as the first ten lines of links.txt, and
		// missing.txt is never written, so the popup must open and close with a full list, a short
		// list or an empty one.
		File.WriteAllLines(Path.Combine(Dir, "short.txt"), File.ReadLines(Path.Combine(Dir, "links.txt")).Take(10));
		Assert.Equal(new[] { Opened, Closed }, Run("Escape\nEscape\n", list).TakeLast(2));
	}

	[Fact]
	public void PopupButtonsOpenCloseAndQuit(){
		// ShowMore opens the popup, Cancel closes it, and Quit prints Quit before the closed
		// state.
		Assert.Equal(new[] { Opened, Closed, "Quit", Closed }, Run("ShowMore\nCancel\nQuit\n").TakeLast(4));
	}
}
