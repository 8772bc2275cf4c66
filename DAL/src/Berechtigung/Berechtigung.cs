/*
 * Rows of a company's user list with name, role and address, and their list, which sorts and
 * searches by one of the three columns. SortWert maps a BerechtigungViewListSortColumns value to
 * the matching text; DALItemViewList uses it both for sorting and for IndexOf.
 */
using System;

using DAL.Common;

namespace DAL.Berechtigung
{
	public enum BerechtigungViewListSortColumns { Benutzername, Benutzerrolle, Adresse }

	/// <summary>
	/// Ein Benutzer mit seiner Rolle und seiner Adresse in einer Firma.
	/// </summary>
	public class BerechtigungItemView : DALItemView
	{
		private string _Benutzername, _Rollenbezeichnung, _Kontakt;

		public BerechtigungItemView(string Benutzername, string Rollenbezeichnung, string Kontakt)
		{
			_Benutzername=Benutzername;
			_Rollenbezeichnung=Rollenbezeichnung;
			_Kontakt=Kontakt;
		}

		public string Benutzername { get { return _Benutzername; } }
		public string Rollenbezeichnung { get { return _Rollenbezeichnung; } }
		public string Kontakt { get { return _Kontakt; } }
	}

	public class BerechtigungViewList : DALItemViewList
	{
		protected override string SortWert(DALItemView v, object SortColumn)
		{
			BerechtigungItemView b=(BerechtigungItemView)v;
			switch ((BerechtigungViewListSortColumns)SortColumn)
			{
				case BerechtigungViewListSortColumns.Benutzerrolle: return b.Rollenbezeichnung;
				case BerechtigungViewListSortColumns.Adresse: return b.Kontakt;
				// Benutzername and any value outside the named cases fall back to the user name.
				default: return b.Benutzername;
			}
		}
	}
}
