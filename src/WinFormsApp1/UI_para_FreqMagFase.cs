/*
 * Hosts designer-built numeric fields and a button; adds no behavior of its own.
 */
namespace WinFormsApp1
{
    public partial class UI_para_FreqMagFase : UserControl
    {
        public UI_para_FreqMagFase()
        {
            InitializeComponent();
        }
    }
}
