using System;
using System.Configuration;
using System.Drawing;
using System.Runtime.CompilerServices;

using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Game;

namespace SelvoTro.KanaPuddle.RainDrops
{
    /// <summary>
    /// This type supports the infrastructure of KanaPuddle and is not intended to be used
    /// from a Rain Drop.
    /// </summary>
    /// <typeparam name="TConfig">The custom rain drop configuration type.</typeparam>
    public abstract class RainDropBase<TConfig> : IRainDrop
        where TConfig : ConfigurationSection
    {
        /// <summary>
        /// volatile so that a flag set by Initialize on one thread is seen by other threads reading
        /// IsInitialized.
        /// </summary>
        protected volatile bool isInitialized;

        // Configuration objects.
        protected KanaPuddleConfigurationSection generalConfiguration;
        protected TConfig rainDropConfiguration;

        // These two objects reperesent the main parts of the Rain Drop programming interface for the application.
        // All other types are implemenation details or models for these two interface types.
        protected IGame game;
        protected RainDropResourcesRequester requestResources;

        protected IGameController gameUI;
        protected IOptionsPageUIController optionsUIController;
        protected IHighScorePageUIController highScoreUIController;

        #region Abstract properties

        public abstract RainDropInformation About
        {
            get;
        }

        public abstract Image SmallIcon
        {
            get;
        }

        public abstract Image LargeIcon
        {
            get;
        }

        public abstract string ConfigSectionName { get; }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Returns a new KanaPuddle configuration section that can be added into the
        /// main application configuration file.
        /// </summary>
        /// <returns>A new KanaPuddle configuration section.</returns>
        public abstract ConfigurationSection NewDefaultConfiguration();

        protected abstract IGame NewGame();
        protected abstract IGameController NewGameController();
        protected abstract IOptionsPageUIController NewOptionsUIController();
        protected abstract IHighScorePageUIController NewHighScoreUIController();

        #endregion

        private InsertedIntoHighScoreHandler insertedIntoHighScore;

        public event InsertedIntoHighScoreHandler InsertedIntoHighScore
        {
            // The accessors are synchronized on the instance, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { insertedIntoHighScore = (InsertedIntoHighScoreHandler)Delegate.Combine(insertedIntoHighScore, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { insertedIntoHighScore = (InsertedIntoHighScoreHandler)Delegate.Remove(insertedIntoHighScore, value); }
        }

        protected virtual void OnInsertedIntoHighScore(InsertedIntoHighScoreEventArgs e)
        {
            // Raised from the game's own event, so subscribers see this Rain Drop as sender rather
            // than the game.
            if (insertedIntoHighScore != null)
                insertedIntoHighScore(this, e);
        }

        /// <summary>
        /// States if the initialization of the Rain Drop was done or no. The code cannot
        /// succeed with a not initialized Rain Drop.
        /// </summary>
        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        public void Initialize(KanaPuddleConfigurationSection generalConfiguration, RainDropResourcesRequester resourcesRequester)
        {
            if (generalConfiguration == null)
                throw new ArgumentNullException("generalConfiguration");

            if (resourcesRequester == null)
                throw new ArgumentNullException("resourcesRequester");

            this.generalConfiguration = generalConfiguration;
            this.requestResources = resourcesRequester;

            // Request the Rain Drop configuration from the main KanaPuddle application.
            // The Rain Drop configuration is stored into the KanaPuddle configuration file.
            rainDropConfiguration = RequestConfiguration();

            // Let the rain drop a chance to initialize itself.
            try
            {
                OnInitialize();
            }
            catch (RainDropException)
            {
                // Errors that are already RainDropException are rethrown unchanged. Any other
                // error is wrapped, so callers only see RainDropException.
                throw;
            }
            catch (Exception ex)
            {
                throw new RainDropException("Failed to initialize the Rain Drop.", ex);
            }

            // Create the game.
            try
            {
                game = NewGame();
                // If NewGame returns null, this subscription raises a NullReferenceException that
                // gets wrapped, so the null check below does not fire for a null game.
                game.InsertedIntoHighScore += new InsertedIntoHighScoreHandler(game_InsertedIntoHighScore);
            }
            catch (RainDropException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new RainDropException("Error creating a new game.", ex);
            }
            if (game == null)
                throw new RainDropException("Error creating a new game. The game object is null.");

            // Create the User Interface.
            gameUI = NewGameController();
            if (gameUI == null)
                throw new RainDropException("The Rain Drop was not initialized properly. The gameUI field was not initialized.");

            optionsUIController = NewOptionsUIController();
            if (optionsUIController == null)
                throw new RainDropException("The Rain Drop was not initialized properly. The optionsUI field was not initialized.");

            highScoreUIController = NewHighScoreUIController();
            if (highScoreUIController == null)
                throw new RainDropException("The Rain Drop was not initialized properly. The highScoreUI field was not initialized.");

            // Set last, so the controller getters throw NotInitializedException until every
            // factory has returned a non-null object. A failed Initialize never sets the flag.
            isInitialized = true;
        }

        /// <summary>
        /// Overridable by derived classes. This method is called by the Initialize method and
        /// leaves to the Rain Drop the possibility to do the required initialization steps.
        /// </summary>
        protected virtual void OnInitialize()
        {
        }

        private void game_InsertedIntoHighScore(object sender, InsertedIntoHighScoreEventArgs e)
        {
            OnInsertedIntoHighScore(e);
        }

        /// <summary>
        /// This method can be used to request the general KanaPuddle configuration from the
        /// main KanaPuddle application.
        /// </summary>
        /// <returns>The KanaPuddle configuration object.</returns>
        protected KanaPuddleConfigurationSection RequestGeneralConfiguration()
        {
            try
            {
                return RequestResource<KanaPuddleConfigurationSection>(RainDropResourceType.GeneralConfig);
            }
            catch (Exception ex)
            {
                throw new RainDropException("Error getting the general configuration object.", ex);
            }
        }

        /// <summary>
        /// This method can be used to request the Rain Drop configuration from the main KanaPuddle
        /// application. The Initialize method calls this method to get the configuration object.
        /// </summary>
        /// <returns>The Rain Drop configuration object.</returns>
        protected TConfig RequestConfiguration()
        {
            try
            {
                return RequestResource<TConfig>(RainDropResourceType.Config);
            }
            catch (Exception ex)
            {
                throw new RainDropException("Error getting the Rain Drop configuration object.", ex);
            }
        }

        /// <summary>
        /// This method can be used to get resources from the KanaPuddle application. The resources
        /// are returned as objects by the KanaPuddle application, and this method takes care of
        /// converting them to the desired type.
        /// </summary>
        /// <typeparam name="TResource">The type of the requested resource object.</typeparam>
        /// <param name="id">The resource if to be retrieved.</param>
        /// <returns>The requested resource.</returns>
        protected TResource RequestResource<TResource>(RainDropResourceType id)
        {
            // Exactly one object of type TResource must come back. A null reply, a wrong count or
            // a wrong type throws KanaPuddleException.
            object[] resourceList = requestResources(this, new RainDropResourceType[] { id });

            if (resourceList == null)
                throw new KanaPuddleException("The main application returned a null respone.");

            if (resourceList.Length != 1)
                throw new KanaPuddleException(string.Format("The main application returned {0} resources instead of one.", resourceList.Length));

            // A null element fails the is test, so a null resource is reported as the wrong type.
            if (!(resourceList[0] is TResource))
                throw new KanaPuddleException("The response returned by the main application is not of the expected type.");

            return (TResource)resourceList[0];
        }

        protected object[] RequestResources(params RainDropResourceType[] ids)
        {
            object[] resourceList = requestResources(this, ids);

            if (resourceList == null)
                throw new KanaPuddleException("The main application returned a null respone.");

            // Only the reply and its count are checked here. Element types are left for the caller
            // to cast.
            if (resourceList.Length != ids.Length)
            {
                throw new KanaPuddleException(string.Format(
                    "The main application returned {0} resources instead of {1}.", resourceList.Length, ids.Length));
            }

            return resourceList;
        }

        public IGameController GameController
        {
            get
            {
                if (!isInitialized)
                    throw new NotInitializedException();

                return gameUI;
            }
        }

        public IOptionsPageUIController OptionsUIController
        {
            get
            {
                if (!isInitialized)
                    throw new NotInitializedException();

                return optionsUIController;
            }
        }

        public IHighScorePageUIController HighScoreUIController
        {
            get
            {
                if (!isInitialized)
                    throw new NotInitializedException();

                return highScoreUIController;
            }
        }
    }
}
