using DAL.Common.Forms;

namespace DAL.Berechtigung.Forms {

  public class BerechtigungListView : DALItemListView {

    static DALItemListViewColumn[] BerechtigungListViewColumns;

    static BerechtigungListView() {
      BerechtigungListViewColumns = new DALItemListViewColumn[3];
      BerechtigungListViewColumns[0] = new DALItemListViewColumn("Benutzername", 100, BerechtigungViewListSortColumns.Benutzername, typeof(BerechtigungItemView), "Benutzername");
      BerechtigungListViewColumns[1] = new DALItemListViewColumn("Benutzerrolle", 120, BerechtigungViewListSortColumns.Benutzerrolle, typeof(BerechtigungItemView), "Rollenbezeichnung");
      BerechtigungListViewColumns[2] = new DALItemListViewColumn("Adresse", 125, BerechtigungViewListSortColumns.Adresse, typeof(BerechtigungItemView), "Kontakt");
    }

    public BerechtigungListView()
      : base(BerechtigungListViewColumns) {
    }

    public BerechtigungViewList BerechtigungViewList {
      get {
        return (BerechtigungViewList) this.DALItemViewList;
      }
      set {
        this.DALItemViewList = value;
      }
    }

    public BerechtigungItemView SelectedBerechtigungView {
      get {
        return this.SelectedDALItemView as BerechtigungItemView;
      }
    }

  } // BerechtigungListView
} // DAL.Berechtigung.Forms
