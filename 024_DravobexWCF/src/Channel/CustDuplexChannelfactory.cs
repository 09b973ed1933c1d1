/*
 * Builds a duplex channel factory whose client endpoint can be read from any given config file
 * instead of the application's own. The three-argument constructor stores the path and then calls
 * InitializeEndpoint, which makes the base class call the overridden ApplyConfiguration. That
 * override opens the mapped file, finds the named client endpoint, and fills this factory's
 * Endpoint with a binding from CreateBinding and behaviors from AddBehaviors. With no path, the
 * standard configuration loading runs unchanged.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace Dravobex.WCF.Channel
{
    /// <summary>
    /// 双工通道工厂：终结点可从指定的配置文件读取（不限于程序自身的配置文件）
    /// </summary>
    /// <typeparam name="T">服务契约</typeparam>
    public class CustDuplexChannelfactory<T> : DuplexChannelFactory<T>
    {
        private readonly string _configPath;

        /// <summary>
        /// 使用程序自身配置文件中名为endpointConfigurationName的终结点
        /// </summary>
        public CustDuplexChannelfactory(InstanceContext callbackInstance, string endpointConfigurationName)
            : this(callbackInstance, endpointConfigurationName, null)
        {
        }

        /// <summary>
        /// 使用configPath文件中名为endpointConfigurationName的终结点；configPath为空时使用程序自身的配置文件
        /// </summary>
        public CustDuplexChannelfactory(InstanceContext callbackInstance, string endpointConfigurationName, string configPath)
            : base(callbackInstance)
        {
            // Must be set before InitializeEndpoint below, because ApplyConfiguration reads it
            // during that call; set later, the factory would silently use the application's own
            // config.
            _configPath = configPath;
            // An empty string is rejected like null, so a configuration name is always required.
            if (string.IsNullOrEmpty(endpointConfigurationName))
            {
                throw new ArgumentNullException("endpointConfigurationName");
            }
            // A null address makes the endpoint address come entirely from the selected
            // configuration.
            InitializeEndpoint(endpointConfigurationName, null);
        }

        protected override void ApplyConfiguration(string configurationName)
        {
            if (string.IsNullOrEmpty(_configPath))
            {
                base.ApplyConfiguration(configurationName);
                return;
            }
            // Mapping the file as an exe config with ConfigurationUserLevel.None reads only that
            // file, with no per-user overrides.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = _configPath };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var group = ServiceModelSectionGroup.GetSectionGroup(config);
            if (group == null || group.Client == null)
            {
                throw new InvalidOperationException("No system.serviceModel/client section in " + _configPath);
            }
            ChannelEndpointElement selected = null;
            // The first endpoint whose name matches exactly (case-sensitive) wins; later
            // duplicates are ignored.
            foreach (ChannelEndpointElement endpoint in group.Client.Endpoints)
            {
                if (endpoint.Name == configurationName)
                {
                    selected = endpoint;
                    break;
                }
            }
            if (selected == null)
            {
                throw new InvalidOperationException("Endpoint '" + configurationName + "' not found in " + _configPath);
            }
            // Endpoint already exists from InitializeEndpoint with its contract; only name,
            // binding, address and behaviors are replaced here.
            var serviceEndpoint = this.Endpoint;
            serviceEndpoint.Name = selected.Name;
            serviceEndpoint.Binding = CreateBinding(group, selected.Binding, selected.BindingConfiguration);
            serviceEndpoint.Address = new EndpointAddress(selected.Address);
            if (!string.IsNullOrEmpty(selected.BehaviorConfiguration))
            {
                AddBehaviors(group, selected.BehaviorConfiguration, serviceEndpoint);
            }
        }

        private static Binding CreateBinding(ServiceModelSectionGroup group, string bindingName, string bindingConfiguration)
        {
            // bindingName is the binding section element name, for example netTcpBinding; an
            // unknown name gives null.
            BindingCollectionElement collection = group.Bindings[bindingName];
            if (collection == null)
            {
                throw new InvalidOperationException("Unknown binding '" + bindingName + "'");
            }
            // A fresh instance has default settings; configured values are applied only when a
            // bindingConfiguration is named.
            var binding = (Binding)Activator.CreateInstance(collection.BindingType);
            if (!string.IsNullOrEmpty(bindingConfiguration))
            {
                IBindingConfigurationElement element = null;
                foreach (IBindingConfigurationElement configured in collection.ConfiguredBindings)
                {
                    if (configured.Name == bindingConfiguration)
                    {
                        element = configured;
                        break;
                    }
                }
                if (element == null)
                {
                    throw new InvalidOperationException("Binding configuration '" + bindingConfiguration + "' not found");
                }
                element.ApplyConfiguration(binding);
            }
            return binding;
        }

        private static void AddBehaviors(ServiceModelSectionGroup group, string behaviorConfiguration, ServiceEndpoint serviceEndpoint)
        {
            EndpointBehaviorElement behaviors = null;
            foreach (EndpointBehaviorElement element in group.Behaviors.EndpointBehaviors)
            {
                if (element.Name == behaviorConfiguration)
                {
                    behaviors = element;
                    break;
                }
            }
            if (behaviors == null)
            {
                throw new InvalidOperationException("Endpoint behavior '" + behaviorConfiguration + "' not found");
            }
            // BehaviorExtensionElement.CreateBehavior is protected internal
            MethodInfo create = typeof(BehaviorExtensionElement).GetMethod("CreateBehavior", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (BehaviorExtensionElement element in behaviors)
            {
                var behavior = (IEndpointBehavior)create.Invoke(element, null);
                // The behavior collection allows one item per type, so any existing behavior of
                // the same type is removed first and the configured one replaces it.
                serviceEndpoint.Behaviors.Remove(behavior.GetType());
                serviceEndpoint.Behaviors.Add(behavior);
            }
        }
    }
}
