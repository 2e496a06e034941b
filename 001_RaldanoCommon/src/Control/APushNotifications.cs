/*
 * Abstract base for IPushNotifications implementations that stores the server url, app name and
 * sandbox flag passed to its constructor in private fields.
 */
using System;

using PushSharp.Client;
using System.Reactive.Linq;

namespace Raldano.Common.Control
{
    public abstract class APushNotifications : IPushNotifications
    {

        private String url;

        private String appName;
        
        private bool sandbox;       

        public APushNotifications(String url, String appName, bool sandbox)
        {
            this.url = url;
            this.appName = appName;
            this.sandbox = sandbox;
        }
    }
}
