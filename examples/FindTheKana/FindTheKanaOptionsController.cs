using System.Collections.Generic;
using System.Configuration;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UIControls;

namespace SelvoTro.KanaPuddle.Examples.FindTheKana
{
    /// <summary>
    /// The options page: the kana groups of the repository, with the kana that a game asks for
    /// checked.
    /// </summary>
    public class FindTheKanaOptionsController : IOptionsPageUIController
    {
        private readonly KanaRepository kanaRepository;
        private readonly KanaListView view;
        private FindTheKanaConfigurationSection config;

        public event DataChangedHandler DataChanged;

        public FindTheKanaOptionsController(KanaRepository kanaRepository)
        {
            this.kanaRepository = kanaRepository;

            // The view lists every group of the repository; which kana are checked comes from the
            // configuration.
            view = new KanaListView(kanaRepository.GetAllKanaGroups());
            view.DataChanged += view_DataChanged;
        }

        public string Title
        {
            get { return FindTheKanaGame.HIGH_SCORE_TABLE_NAME; }
        }

        public string MenuPath
        {
            get { return FindTheKanaGame.HIGH_SCORE_TABLE_NAME; }
        }

        public object GUI
        {
            get { return view; }
        }

        public void Initialize(ConfigurationSection config)
        {
            // This must run before SaveChanges or DiscardChanges, since both read config.
            this.config = (FindTheKanaConfigurationSection) config;
            DiscardChanges();
        }

        public void Clear()
        {
            // Clear restores the saved choice rather than unchecking everything.
            DiscardChanges();
        }

        public void SaveChanges()
        {
            // The saved list is replaced as a whole, in the order of the view's SelectedKana.
            config.Kana.Clear();

            foreach (Kana kana in view.SelectedKana)
                config.Kana.Add(kana.Id);
        }

        public void DiscardChanges()
        {
            List<Kana> savedKana = new List<Kana>();

            foreach (int code in config.Kana.GetAllValues())
                savedKana.Add(kanaRepository.GetKana(code));

            view.SelectedKana = savedKana.ToArray();
        }

        private void view_DataChanged(object sender, KanaListView.DataChangedEventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, new DataChangedEventArgs());
        }
    }
}
