/*
 * Tests the plugin against the stubs, which keep all game state in static fields shared by both
 * tests. The static constructor calls Load once, before either test runs. The first test checks
 * bank filtering; the second seeds a music bank and event, then checks what the startup handler
 * changes.
 */
using AssetShards;
using System.Linq;
using Xunit;
using static MusicStateIndex;

public class JobTests
{
    static JobTests() => new OldCombatRestoration().Load();

    [Fact]
    public void MusicBankIsBlockedAndOthersLoad()
    {
        AkBankManager.LoadBank("music", false, false);
        AkBankManager.LoadBank("sfx", false, false);
        Assert.Equal(["sfx"], AkBankManager.Loaded);
    }

    [Fact]
    public void StartupRestoresCombatMusicOnce()
    {
        var machine = MusicManager.Machine;
        CellSettingsManager.SettingsData.Audio.MusicVolume.Value = 0.5f;
        AkBankManager.Loaded.Add("music");
        machine.Sound.Post("music", false);
        AssetShardManager.OnStartupAssetsLoaded.Invoke();
        Assert.DoesNotContain("music", AkBankManager.Loaded);
        Assert.Equal(["music_start"], machine.Sound.Playing);
        // A volume of 0.5 gives an RTPC of 50, so the handler scales volume by 100.
        Assert.Equal(50f, CellSound.RTPC[1571293082u]);
        var (regular, hidden) = (typeof(MUS_CombatRegular), typeof(MUS_CombatHidden));
        Assert.Equal([regular, hidden, regular, hidden, regular, hidden], machine.m_states[(int)CRR_DC..].Select(s => s.GetType()));
        // The Exploration slot is built without a machine, so this passing means the handler set
        // it too.
        Assert.All(machine.m_states[(int)Exploration..], s => Assert.Same(machine, s.Machine));
        Assert.Null(machine.m_states[(int)None]);
        machine.m_states[(int)CR] = null;
        // A second startup leaves the cleared slot empty, so the slots are only filled on the
        // first event.
        AssetShardManager.OnStartupAssetsLoaded.Invoke();
        Assert.Null(machine.m_states[(int)CR]);
    }
}
