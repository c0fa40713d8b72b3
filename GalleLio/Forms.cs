/*
 * Switches a Windows Forms control tree between read-only and editable appearance, and colours
 * data-bound fields whose DataSet column rejects nulls. UstawDoPrzegladaj and UstawDoEdytuj mirror
 * each other. Each tests a control against a fixed chain of WinForms and DevExpress types, applies
 * the first matching change, then recurses into every child, so one call on a form reaches all
 * nested controls. FormUtils only forwards to UstawDoPrzegladaj. KolorujWymagane walks the
 * children of the control it gets, reads each binding's table and column, and paints the control
 * when AllowDBNull is false.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Dev = DevExpress.XtraEditors;

namespace GalleLio
{
    /// <summary>
    /// Klasa do operowania na walorach Forms
    /// </summary>
    public class Forms
    {

        /// <summary>
        /// Przyjmowane dzialanie dla okienka
        /// </summary>
        public enum AkcjaOtwierania
        {
            /// <summary>
            /// otwiera okienko w trybie dodawania
            /// </summary>
            actDodaj = 0,
            /// <summary>
            /// otwiera w trybie edycji
            /// </summary>
            actEdytuj,
            /// <summary>
            /// otwiera w trybie przegladania
            /// </summary>
            actPrzegladaj
        };

        /// <summary>
        /// Tryb otwarcia okna
        /// </summary>
        public enum TrybOtwarcia
        {
            /// <summary>
            /// Funkcjonalność wyświetlania danych we wskazanym oknie
            /// </summary>
			Wyswietl = 0,
            /// <summary>
            /// Funkcjonalność wyboru danych ze wskazanego okna
            /// </summary>
			Wybierz = 1
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Forms()
        {
        }

        /// <summary>
        /// Ustawia wszyskie kontrolki systemu w windowsie na przeglądanie
        /// </summary>
        /// <param name="frm"></param>
        public static void UstawDoPrzegladaj(Control frm)
        {
            // Only the first matching branch runs, so order matters: specific DevExpress types
            // such as ButtonEdit, CheckEdit and RadioGroup are tested before the general BaseEdit
            // branch. TabPage derives from Panel, so it is excluded and left enabled, while other
            // panels are disabled outright.
            if (frm is ButtonBase || frm is ListControl || frm is UpDownBase || frm is DateTimePicker || (frm is Panel && !(frm is TabPage)))
                frm.Enabled = false;
            else if (frm is TextBoxBase)
            {
                (frm as TextBoxBase).ReadOnly = true;
                (frm as TextBoxBase).BackColor = Colors.KolorPolaNieAktywnego;
            }
            else if (frm is Dev.BaseButton)
                (frm as Dev.BaseButton).Enabled = false;
            else if (frm is Dev.ButtonEdit)
            {
                (frm as Dev.ButtonEdit).Properties.ReadOnly = true;
                (frm as Dev.ButtonEdit).BackColor = Colors.KolorPolaNieAktywnego;
                // Besides making the text read-only, this disables every embedded button of the
                // editor.
                for (int i= 0; i < (frm as Dev.ButtonEdit).Properties.Buttons.Count;i++)
                    (frm as Dev.ButtonEdit).Properties.Buttons[i].Enabled = false;
            }
            else if (frm is Dev.DateEdit)
            {
                (frm as Dev.DateEdit).Properties.Buttons[0].Enabled = false;
                (frm as Dev.DateEdit).Properties.ReadOnly = true;
                (frm as Dev.DateEdit).BackColor = Colors.KolorPolaNieAktywnego;
            }
            else if (frm is Dev.CheckEdit)
                (frm as Dev.CheckEdit).Properties.ReadOnly = true;
            else if (frm is Dev.RadioGroup)
                (frm as Dev.RadioGroup).Properties.ReadOnly = true;
            else if (frm is Dev.BaseListBoxControl)
            {
                (frm as Dev.BaseListBoxControl).Enabled = false;
                (frm as Dev.BaseListBoxControl).BackColor = Colors.KolorPolaNieAktywnego;
            }
            else if (frm is Dev.BaseEdit)
            {
                (frm as Dev.BaseEdit).Properties.ReadOnly = true;
                (frm as Dev.BaseEdit).BackColor = Colors.KolorPolaNieAktywnego;
            }
            // Recursion runs for every control, whichever branch matched, so children of a
            // disabled panel still get their own read-only state and colour.
            foreach (Control control in frm.Controls)
                UstawDoPrzegladaj(control);
        }

        /// <summary>
        /// Narzędzia okienek wołane przez nazwę Forms.FormUtils
        /// </summary>
        public static class FormUtils
        {
            /// <summary>
            /// Ustawia kontrolkę i jej dzieci na przeglądanie (jak Forms.UstawDoPrzegladaj)
            /// </summary>
            public static void UstawDoPrzegladaj(Control frm)
            {
                // Pure delegation, so both entry points give the same result.
                Forms.UstawDoPrzegladaj(frm);
            }
        }

        /// <summary>
        /// Ustawia wszyskie kontrolki systemu w windowsie na edycję
        /// </summary>
        /// <param name="frm"></param>
        public static void UstawDoEdytuj(Control frm)
        {
            // Mirrors the browse chain with the same branch order. Fields get the not-required
            // colour here, so a later KolorujWymagane call is what repaints required fields.
            if (frm is ButtonBase || frm is ListControl || frm is UpDownBase || frm is DateTimePicker || (frm is Panel && !(frm is TabPage)))
                frm.Enabled = true;
            else if (frm is TextBoxBase)
            {
                (frm as TextBoxBase).ReadOnly = false;
                (frm as TextBoxBase).BackColor = Colors.KolorPolaNieWymaganego;
            }
            else if (frm is Dev.BaseButton)
                (frm as Dev.BaseButton).Enabled = true;
            else if (frm is Dev.ButtonEdit)
            {
                (frm as Dev.ButtonEdit).Properties.ReadOnly = false;
                (frm as Dev.ButtonEdit).BackColor = Colors.KolorPolaNieWymaganego;
                // Re-enables every embedded button that browse mode disabled.
                for (int i = 0; i < (frm as Dev.ButtonEdit).Properties.Buttons.Count; i++)
                    (frm as Dev.ButtonEdit).Properties.Buttons[i].Enabled = true;
            }
            else if (frm is Dev.DateEdit)
            {
                (frm as Dev.DateEdit).Properties.Buttons[0].Enabled = true;
                (frm as Dev.DateEdit).Properties.ReadOnly = false;
                (frm as Dev.DateEdit).BackColor = Colors.KolorPolaNieWymaganego;
            }
            else if (frm is Dev.CheckEdit)
                (frm as Dev.CheckEdit).Properties.ReadOnly = false;
            else if (frm is Dev.RadioGroup)
                (frm as Dev.RadioGroup).Properties.ReadOnly = false;
            else if (frm is Dev.BaseListBoxControl)
            {
                (frm as Dev.BaseListBoxControl).Enabled = true;
                (frm as Dev.BaseListBoxControl).BackColor = Colors.KolorPolaNieWymaganego;
            }
            else if (frm is Dev.BaseEdit)
            {
                (frm as Dev.BaseEdit).Properties.ReadOnly = false;
                (frm as Dev.BaseEdit).BackColor = Colors.KolorPolaNieWymaganego;
            }
            // Uses the same unconditional recursion as browse mode, so one call on the form
            // reaches the whole tree.
            foreach (Control control in frm.Controls)
                UstawDoEdytuj(control);
        }

        /// <summary>
        /// Koloruje wszystkie kontrolki systemu w windowsie powiązane z polami wymaganymi
        /// </summary>
        /// <param name="frm"></param>
        public static void KolorujWymagane(Control frm)
        {
            // Only children are examined, so the control passed in is never coloured itself; it
            // serves only as the root of the walk.
            foreach (Control control in frm.Controls)
            {

                // Eligible controls are text boxes, list controls, DevExpress editors and list
                // boxes. TextBoxSlownik is also eligible, matched by its full type name string
                // rather than by an is-test.
                if (control is TextBoxBase || control is ListControl ||
    control.GetType().ToString() == "GalleLio.KOLKaP.Slowniki.FormsUzytkowe.TextBoxSlownik" ||
    control is Dev.BaseListBoxControl || control is Dev.BaseEdit)
                {
                    // A control may carry several bindings; any one bound to a non-nullable column
                    // colours it.
                    foreach (Binding bindFld in control.DataBindings)
                    {
                        string nazwaStruktury = bindFld.BindingMemberInfo.BindingMember;
                        int indexOf = nazwaStruktury.IndexOf(".");

                        // BindingMember is split at its first dot into table and column. Example:
                        // in "Klienci.Nazwa" the dot is at 7, so the column is Substring(8, 13 - 7
                        // - 1 = 5), "Nazwa", and the table is Substring(0, 7), "Klienci".
                        string nazwaKolumny = nazwaStruktury.Substring(indexOf + 1, nazwaStruktury.Length - indexOf - 1);
                        string nazwaTabeli = nazwaStruktury.Substring(0, indexOf);


                        // The binding's DataSource must be a DataSet that holds this table and
                        // column. AllowDBNull false marks the field as required.
                        if ((bindFld.DataSource as DataSet).Tables[nazwaTabeli].Columns[nazwaKolumny].AllowDBNull == false)
                        {
                            if (control is Dev.CheckEdit)
                            {
                                // The continue moves on to the next binding, so a check box bound
                                // to a required column keeps its colour.
                                continue;
                            }
                            control.BackColor = Colors.KolorPolaWymaganego;
                        }
                    }
                }
                // Recursion happens for every child, eligible or not, so controls nested in panels
                // or tab pages are reached.
                KolorujWymagane(control);
            } 
        }
    }
}
