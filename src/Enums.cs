/*
 * Declares two enums; Tabelle's only member, Cover, has the value 1.
 */
using System.Windows.Forms;

namespace DVD_Cover {
    public enum Tabelle { Cover = 1 }
    public enum EingabeStatus { Leer, Anzeigen, Bearbeiten, Neu }
}
