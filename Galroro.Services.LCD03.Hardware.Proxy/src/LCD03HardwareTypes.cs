using Microsoft.Dss.Services;
using W3C.Soap;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using Galroro.Services.LCD03.Hardware.Proxy;

namespace Galroro.Services.LCD03.Hardware.Proxy
{
    #region State

    #endregion


}
