/*
 * Base class for raindrops that need kana data. OnInitialize fetches a KanaRepository through
 * RequestResource into kanaRepository before it calls the base OnInitialize, so the field is
 * already set when that step runs.
 */
using System;
using System.Configuration;
using SelvoTro.KanaPuddle.KanaResource;

namespace SelvoTro.KanaPuddle.RainDrops
{
    public abstract class KanaRainDropBase<TConfig> : RainDropBase<TConfig>
        where TConfig : ConfigurationSection
    {
        // Protected data fields:
        protected KanaRepository kanaRepository;

        #region Raindrop life cycle

        /// <summary>
        /// Initialize.
        /// </summary>
        protected override void OnInitialize()
        {
            kanaRepository = RequestKanaRepository();
            
            base.OnInitialize();
        }

        #endregion

        #region Resources requesters

        protected KanaRepository RequestKanaRepository()
        {
            try
            {
                return RequestResource<KanaRepository>(RainDropResourceType.KanaRepository);
            }
            catch (Exception ex)
            {
                // Any exception from the request is rethrown as a RainDropException that keeps the
                // original as its inner exception.
                throw new RainDropException("Error getting the Kana Repository.", ex);
            }
        }

        #endregion
    }
}
