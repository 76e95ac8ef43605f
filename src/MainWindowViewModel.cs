/*
 * View model for choosing a company and exchanging its report layouts. The constructor loads the
 * company list from DataRepository, and the selected company is held in CurrentSociete, which
 * raises change notifications. SendLayouts and ReceiveLayouts share one flow: require a selection,
 * refresh and validate the company through ConfirmOperation, ask the user to confirm, run
 * RptSender or RptLoader under a wait cursor, then call Mailer and report the layout count.
 * Failures are shown in message boxes instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using RptExchange.Properties;

namespace RptExchange
{
	public class MainWindowViewModel : INotifyPropertyChanged
	{
		public string Title { get; set; }
        /// <summary>
        /// Stays null when GetSocietes throws in the constructor.
        /// </summary>
        public IList<Societe> Societes { get; set; }
	    private Societe _currentSociete;
	    
        public Societe CurrentSociete
	    {
            get { return _currentSociete; }
	        set
	        {
	            _currentSociete = value;
                // The name passed must match the property name exactly, or listeners will not
                // match the notification to this property.
                OnPropertyChanged("CurrentSociete");
	        }
	    }

	    public MainWindowViewModel()
		{
            Title = "Echangeur de modèles SOLRELIOFac";
            // Any load error is shown to the user, so construction still succeeds but Societes is
            // left null.
            try
            {
                Societes = DataRepository.GetSocietes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
		}

        public void SendLayouts()
        {
            // This check must come before ConfirmOperation, which dereferences CurrentSociete
            // without a null check.
            if (CurrentSociete == null)
            {
                MessageBox.Show("Veillez sélectionner une société dans la liste", Title, 
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try
            {
                // ConfirmOperation fills {0} with ShortName and {1} with FullName after refreshing
                // the company.
                if (ConfirmOperation("Voulez-vous envoyer les modèles de la société {0} - {1} chez SOLRELIO ?"))
                {
                    using (new WaitCursor())
                    {
                        var layoutsSender = new RptSender(CurrentSociete);
                        int layoutsCount = layoutsSender.SendLayouts();

                        // Mailer is called even when no layout was sent. Its result only decides
                        // whether the success message asks the user to notify by mail.
                        var mailSent = Mailer.MailToDpi_LayoutsSended(CurrentSociete, layoutsCount);
                        // For example, 3 layouts with mailSent false give the count message
                        // followed by the request to report the sending.
                        if (layoutsCount > 0)
                        {
                            string message = string.Format("{0} modèle(s) ont été envoyés avec succès.", layoutsCount);
                            if (!mailSent)
                                message += "\n\nPour vous assurer du traitement rapide de vos fichiers, veuillez " +
                                           "signaler l'envoi de vos fichiers à l'adresse contact@vendor.example.";
                            MessageBox.Show(message, Title, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                            MessageBox.Show("Aucun modèle n'a été envoyé. Veuillez prendre contact avec votre revendeur SOLRELIOFac.", Title,
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from confirmation, sending or mailing all end here and are not rethrown.
                MessageBox.Show(ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Mirrors SendLayouts, but RptLoader fetches layouts and Mailer reports the load.
        /// </summary>
        public void ReceiveLayouts()
        {
            if (CurrentSociete == null)
            {
                MessageBox.Show("Veillez sélectionner une société dans la liste", Title, 
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try
            {
                if (ConfirmOperation("Voulez-vous récupérer les modèles de la société {0} - {1} chez SOLRELIO ?"))
                {
                    using (new WaitCursor())
                    {
                        var layoutsLoader = new RptLoader(CurrentSociete);
                        int layoutsCount = layoutsLoader.LoadLayouts();

                        var mailSent = Mailer.MailToDpi_LayoutsLoaded(CurrentSociete, layoutsCount);
                        // A count of zero means no layouts are available yet, so a warning is
                        // shown instead of the success message.
                        if (layoutsCount > 0)
                        {
                            string message = string.Format("{0} modèle(s) ont été récupérés avec succès.", layoutsCount);
                            if (!mailSent)
                                message += "\n\nPour nous permettre d'actualiser votre fiche technique, veuillez " + 
                                    "signaler la récupération de vos fichiers à l'adresse contact@vendor.example.";
                            MessageBox.Show(message, Title, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                            MessageBox.Show("Aucun modèle n'est disponible pour l'instant. Vous serez averti par mail lorsqu'ils seront prêts.", Title,
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes. It first reloads CurrentSociete through
        /// PopulateSoc, so the check and the prompt both use refreshed values. If ShortName or
        /// LayoutPath is null or empty, it warns about a configuration problem and returns false
        /// without asking.
        /// </summary>
        private bool ConfirmOperation(string message)
        {
            using (new WaitCursor())
            {
                DataRepository.PopulateSoc(CurrentSociete);

                if (string.IsNullOrEmpty(CurrentSociete.ShortName) || string.IsNullOrEmpty(CurrentSociete.LayoutPath))
                {
                    MessageBox.Show("Un problème de paramétrage a été détecté dans votre installation " + 
                        "SOLRELIOFac, veuillez prendre contact avec votre revendeur.", Title, MessageBoxButton.OK, 
                        MessageBoxImage.Warning);
                    return false;
                }

                return MessageBox.Show(string.Format(message, CurrentSociete.ShortName, CurrentSociete.FullName), 
                    Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
            }
        }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when at least one handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
