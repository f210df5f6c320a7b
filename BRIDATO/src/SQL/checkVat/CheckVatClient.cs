/*
 * Wrapping each body in a named element maps the request and response classes one-to-one onto the
 * checkVat and checkVatApprox operations. The client hands each typed message to the WCF channel
 * built from the binding and endpoint given by its caller, so no transport or address is fixed
 * here. Its public checkVat overload builds a request from two strings, makes the call and unpacks
 * the response into ref and out parameters. The approx messages are only reachable through the
 * interface.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace BRIDATO.SQL.checkVat
{
    // Client side of the VIES checkVat SOAP service (document/literal), for the contract in
    // CheckVatPortType.cs: the messages it exchanges and the client that RecupAdresseFromVAT uses.

    [MessageContract(WrapperName = "checkVat", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public class checkVatRequest
    {
        /// <summary>
        /// Order fixes the sequence of elements inside the wrapper: countryCode is written before
        /// vatNumber.
        /// </summary>
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;

        /// <summary>
        /// A message contract needs a parameterless constructor so the serializer can create an
        /// empty instance.
        /// </summary>
        public checkVatRequest() { }

        public checkVatRequest(string countryCode, string vatNumber)
        {
            this.countryCode = countryCode;
            this.vatNumber = vatNumber;
        }
    }

    [MessageContract(WrapperName = "checkVatResponse", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public class checkVatResponse
    {
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;

        /// <summary>
        /// When this message is handled by the XmlSerializer, the value maps to xs:date, which has
        /// no time of day.
        /// </summary>
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 2)]
        [System.Xml.Serialization.XmlElement(DataType = "date")]
        public DateTime requestDate;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 3)]
        public bool valid;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 4)]
        public string name;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 5)]
        public string address;
    }

    [MessageContract(WrapperName = "checkVatApprox", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public class checkVatApproxRequest
    {
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;
    }

    [MessageContract(WrapperName = "checkVatApproxResponse", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public class checkVatApproxResponse
    {
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;

        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 2)]
        public bool valid;
    }

    /// <summary>
    /// The interface is implemented explicitly, so code that holds the client type sees only the
    /// unpacking overload below.
    /// </summary>
    public class checkVatPortTypeClient : ClientBase<checkVatPortType>, checkVatPortType
    {
        public checkVatPortTypeClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Channel performs the SOAP call; a fault or transport error comes back as an exception,
        /// not as a response.
        /// </summary>
        checkVatResponse checkVatPortType.checkVat(checkVatRequest request)
        {
            return Channel.checkVat(request);
        }

        checkVatApproxResponse checkVatPortType.checkVatApprox(checkVatApproxRequest request)
        {
            return Channel.checkVatApprox(request);
        }

        /// <summary>Returns the request date; the other answers come back through the parameters.</summary>
        public DateTime checkVat(ref string countryCode, ref string vatNumber, out bool valid, out string name, out string address)
        {
            // The cast is needed because the typed operation is an explicit implementation and
            // can't be called through the class type.
            checkVatResponse reponse = ((checkVatPortType)this).checkVat(new checkVatRequest(countryCode, vatNumber));
            // The caller's ref values are overwritten with what the service echoes back, which may
            // differ from what was sent.
            countryCode = reponse.countryCode;
            vatNumber = reponse.vatNumber;
            valid = reponse.valid;
            name = reponse.name;
            address = reponse.address;
            return reponse.requestDate;
        }
    }
}
