using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Reader3Managed.Common;
using Reader3Managed;

namespace DosiBase.Classes
{
    /// <summary>
    /// Wraps one EPD stack opened on a serial port. Discover blocks for up to 1500 ms until the
    /// discovered event has picked and connected a reader. Device instances are cached in the
    /// static EpdDevices, which all EpdStack objects share.
    /// </summary>
    class EpdStack
	{
		private AutoResetEvent _stopHandleEpdDiscovered;
		private IEpdStack _epdStack;
        private DiscoveryId _discoveryId;
        private IEpdInterface _epd;
        private bool _EpdConnected = false;
        private bool _allowAutosense = true;

        /// <summary>
        /// singleton list for holding multiple epd-instances.
        /// </summary>
        static ConcurrentDictionary<uint, IEpdInterface> EpdDevices = new ConcurrentDictionary<uint, IEpdInterface>();
        /// <summary>
        /// The stack that created each cached instance, which alone may release it.
        /// </summary>
        static ConcurrentDictionary<uint, EpdStack> EpdOwners = new ConcurrentDictionary<uint, EpdStack>();

		public EpdStack(string comPort)
        {
			_epdStack = StackFactory.CreateInterface();
			_epdStack.EpdsDiscovered += new EventHandler<DiscoveryEventArgs>(EpdDiscoveredEvent);
			_epdStack.EpdRemoved += new EventHandler<ConnectEventArgs>(EpdRemovedEvent);

			_epdStack.Open(comPort);
		}

        public IEpdStack EpdStacks { get { return _epdStack; } }
        public DiscoveryId DiscoveryId { get { return _discoveryId; } }
        public IEpdInterface Epd { get { return _epd; } }
        public bool EpdConnected { get { return _EpdConnected; } set { _EpdConnected = value; } }
        public bool AllowAutosense { get { return _allowAutosense; } set { _allowAutosense = value; } }

        private void EpdRemovedEvent(object sender, ConnectEventArgs e)
        {
        }

        private void EpdDiscoveredEvent(object sender, DiscoveryEventArgs e)
		{
			// An empty discovery returns without signalling, so Discover waits for its full
			// timeout.
			if (e != null && !e.DiscoveredEpds.Any())            
                return;

            // Only the first discovered EPD is used.
            _discoveryId = e.DiscoveredEpds[0];

			_epd = RetrieveEpdOrAdd(_discoveryId);

            if (_epd != null)
            {
                _epd.Connect(true);
                EpdConnected = true;
            }

            // Set only after _epd is assigned, so Discover returns the new reader and not a stale
            // one.
            _stopHandleEpdDiscovered.Set();
		}

        public void ResetEpdAndConnection(uint discoveryId)
        {
            DeleteEpdFromList(discoveryId);
        }

        public IEpdInterface Discover()
        {
            _stopHandleEpdDiscovered = new AutoResetEvent(false);
			// Once connected, no discovery runs and the cached _epd is returned.
			if (!EpdConnected)
			{
				_epdStack.StartDiscovery();
				// On timeout the result is whatever _epd already holds, which may be null or the
				// previous reader.
				_stopHandleEpdDiscovered.WaitOne(1500);
			}

			return _epd;
		}


		/// <summary>
		/// Reuses the cached instance for this Id or creates one. It then releases one entry under
		/// a different Id through the stack that created it, so a newly seen reader replaces the
		/// earlier one.
		/// </summary>
		private IEpdInterface RetrieveEpdOrAdd(DiscoveryId discoveryId)
		{
			IEpdInterface result = null;

			IEpdInterface epdT;
			if (EpdDevices.TryGetValue(discoveryId.Id, out epdT))
			{
				result = epdT;
			}
			else
			{
				// If CreateEpd returns null or TryAdd fails, the result stays null and no connect
				// happens.
				IEpdInterface epdTemp = _epdStack.CreateEpd(discoveryId);
				// The process of epd-instance initialize
				if (epdTemp != null && EpdDevices.TryAdd(discoveryId.Id, epdTemp))
				{
					result = epdTemp;
					EpdOwners[discoveryId.Id] = this;
				}
			}

            //handle key validation to make sure only one reader at a time but no mater what serial port it's connected to
            if (EpdDevices.Any(o => !o.Key.Equals(discoveryId.Id)))
            {
                uint oldDiscoveryId = EpdDevices.Keys.Where(o => !o.Equals(discoveryId.Id)).FirstOrDefault();

                EpdStack owner;
                (EpdOwners.TryGetValue(oldDiscoveryId, out owner) ? owner : this).DeleteEpdFromList(oldDiscoveryId);
            }

	        return result;
		}

        /// <summary>
        /// Clears EpdConnected so the next Discover searches again. ReleaseEpd runs only when the
        /// Id was present.
        /// </summary>
        private void DeleteEpdFromList(uint discoveryId)
        {
            IEpdInterface retVal_epd;
            if (EpdDevices.TryRemove(discoveryId, out retVal_epd))
            {
                EpdConnected = false;
                _epdStack.ReleaseEpd(retVal_epd);
            }
        }

        public bool ExistInEpdList(uint discoveryId)
        {
            IEpdInterface retVal_epd;
            return EpdDevices.TryGetValue(discoveryId, out retVal_epd);
        }

        public void CloseEPD()
        {
            _epdStack.Close();
        }
    }
}
