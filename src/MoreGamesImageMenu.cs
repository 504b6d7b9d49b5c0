/*
 * Adds nothing to MenuMoreGamesButton; it only gives that base a new type.
 */
using UnityEngine;

public class MoreGamesImageMenu : MenuMoreGamesButton {

}
