/*
 * Runs the plugin from the command line against the stubs. It loads the plugin only when its
 * dependency GUID is listed in args[0], sets music volume from args[1] and loads any further
 * arguments as banks. It then fires the startup event and prints the banks, playing events, RTPC
 * values and music state slots.
 */
#:project ../src/OldCombatRestoration.csproj
#:property PublishAot=false
using AssetShards;
using BepInEx;
using System.Reflection;

var needed = typeof(OldCombatRestoration).GetCustomAttribute<BepInDependency>()!.DependencyGUID;
// Each comma-separated entry of args[0] is compared whole, so a space after a comma stops a match.
if (args[0].Split(',').Contains(needed)) new OldCombatRestoration().Load();
else Console.WriteLine($"Plugin skipped: {needed} not installed");

CellSettingsManager.SettingsData.Audio.MusicVolume.Value = float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture);
foreach (var bank in args[2..]) AkBankManager.LoadBank(bank, false, false);
// When the plugin was skipped and no handler was added, the field stays null and this does
// nothing.
AssetShardManager.OnStartupAssetsLoaded?.Invoke();

var machine = MusicManager.Machine;
Console.WriteLine($"Banks: {string.Join(", ", AkBankManager.Loaded)}\nPlaying: {string.Join(", ", machine.Sound.Playing)}\nRTPC: {string.Join(", ", CellSound.RTPC)}");
foreach (var state in machine.m_states)
    Console.WriteLine(state == null ? "empty slot" : $"{state.GetType().Name}, machine set: {state.Machine != null}");
