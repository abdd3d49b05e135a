namespace Eclr
{
  /// <summary>
  /// The com framework within the c# server process
  /// </summary>
  [Managed]
  public static class ComponentFramework
  {
    #region "Member Variables"
    /// <summary>
    /// size counts the registered entries; only slots 0 to size - 1 hold data, and slots at or
    /// beyond size are unused.
    /// </summary>
    private static int size;
    private static System.Collections.DictionaryEntry[] services = new System.Collections.DictionaryEntry[16];
    #endregion

    #region "Service Interface"
    /// <summary>
    /// Add a service to the component (acts as service registration).
    /// </summary>
    /// <param name="serviceType">
    /// The service type to be registered.
    /// </param>
    /// <param name="serviceInstance">
    /// The service instance.
    /// </param>
    public static void AddService(System.Type serviceType, object serviceInstance)
    {
      if (GetService(serviceType) != null)
      {
        RemoveService(serviceType);
      }

      // When the array is full, capacity doubles (16, 32, 64, ...). Entries are copied in order,
      // so lookup order does not change.
      if (size >= services.Length)
      {
        System.Collections.DictionaryEntry[] grownServices = new System.Collections.DictionaryEntry[services.Length * 2];
        System.Array.Copy(services, grownServices, services.Length);
        services = grownServices;
      }

      services[size].Key = serviceType;
      services[size].Value = serviceInstance;
 
      size++;
    }

    /// <summary>
    /// Remove a service from the component (acts as service unregistration).
    /// </summary>
    /// <param name="serviceType">
    /// The service type to be deregistered.
    /// </param>
    public static void RemoveService(System.Type serviceType)
    {
      for (int i = 0; i < size; i++)
      {
        if (serviceType.Equals(services[i].Key))
        {
          // Later entries shift down one slot, which keeps registration order and leaves no gap
          // below size.
          size--;
          for (int j = i; j < size; j++)
          {
            services[j] = services[j + 1];
          }
          i--;
        }
      }
    }

    /// <summary>
    /// Gets a service that has been registered.
    /// </summary>
    /// <param name="serviceType">
    /// Type of the service.
    /// </param>
    /// <returns>Instance of the service.</returns>
    public static object GetService(System.Type serviceType)
    {
      // Linear search in registration order. It returns the first matching entry, or null when
      // nothing matches or nothing is registered.
      for (int i = 0; i < size; i++)
      {
        if (serviceType.Equals((System.Type)services[i].Key))
        {
          return services[i].Value;
        }
      }
      return null;
    }
    #endregion
  }
}
