using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Creator;
using Creator.Components;
using GameData;

namespace Dialogs
{
  /// <summary>
  /// Inherited form of event command dialogue specifically for commands that applies to people.
  /// </summary>
  public class EventCommandDialogBase : Form
  {
    /// <summary>
    /// The data for the event command.
    /// </summary>
    protected GameMapEventCommand editedCommand;

    /// <summary>
    /// Sets the button text to the names of the targeted people.
    /// </summary>
    /// <param name="personText">Person text.</param>
    /// <param name="personList">List of the people.</param>
    public void UpdateTargetButtonText(Button personText, List<int> personList = null)
    {
      // get the current name of the targeted people
      List<string> currentNames = PlayerSelectDialog.BuildLabels(personList ?? editedCommand.targetPlayerSelector);

      // change the text of the player list button
      personText.Text = (currentNames.Count == 0) ? Model.strings.EventParamPlayerWorld : string.Join(Model.strings.EventParamPlayerDelimiter, currentNames);
    }

    /// <summary>
    /// Sets the target player selector.
    /// </summary>
    public void SelectTargetPlayers()
    {
      // get the current selected persons to modify
      List<int> players = new PlayerSelectDialog().SelectPlayers(editedCommand.targetPlayerSelector, null);
      // Null means the player selection was cancelled; the current targets stay as they were.
      if (players == null)
        return;

      // update the current list of targeted persons
      editedCommand.targetPlayerSelector.Clear();
      // The list is updated in place rather than replaced, so any holder of the same list object
      // sees the new targets.
      editedCommand.targetPlayerSelector.AddRange(players);

      // Derived dialogs override Refresh to rebuild the target button text from the updated list.
      this.Refresh();
    }
  }
}
