/*
 * Client proxy for a SOAP audit web service, covering audit search, audit events and audit
 * policies. The synchronous search, event and bulk policy methods forward to a composite object
 * that is built on first use. The choice between AuditCompositeService2 and AuditCompositeService1
 * depends on Is5X at that moment, and the object stays cached until ResetCompositeAPI disposes it.
 * SearchAuditCount, DeleteAuditPolicy and UpdateAuditPolicy skip the composite and call Invoke on
 * this proxy directly. Each Async method wraps its synchronous counterpart in Task.Run.
 */
namespace ObteTo.Gdm.API
{
	using System;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.ComponentModel;
	using Microsoft.Web.Services3;
	using Microsoft.Web.Services3.Design;
	using System.Xml.Serialization;
	
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class AuditActionsService : ServiceAPI, IAuditCompositeService
	{
		/// <summary>
		/// Service path handed to the base constructor by the single-argument ServerUri overload;
		/// the string constructors set Url directly and never use it.
		/// </summary>
		protected const string CONTEXT_PATH = "gad-ws/AuditActionsService";

		/// <summary>
		/// Null until CompositeAPI is first read, and null again after ResetCompositeAPI;
		/// HasCompositeAPI reports this state.
		/// </summary>
		private ServiceAPI _CompositeAPI;

		public AuditActionsService() 
		{
			this.Url = "http://localhost:80/gad-ws/AuditActionsService";
		}
	
		public AuditActionsService(string serverUrl) 
		{
			this.Url = serverUrl;
		}
	
		/// <summary>
		/// The base receives CONTEXT_PATH as the service path; the two-argument overload below lets
		/// a caller supply a different path instead.
		/// </summary>
		public AuditActionsService(ServerUri serverUri) : base(serverUri, CONTEXT_PATH)
		{
			
		}
	
		public AuditActionsService(ServerUri serverUri, string service) : base(serverUri, service)
		{
				
		}
	
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<AuditInfo[]> SearchAuditAsync(AuditSearchCriteria criteria, System.Int32 page, System.Int32 pageSize) 
		{
			// Task.Run moves the blocking SOAP call onto a thread-pool thread, and any exception
			// from SearchAudit is stored in the returned task rather than thrown here.
			return System.Threading.Tasks.Task.Run<AuditInfo[]>(() => {
				return this.SearchAudit(criteria, page, pageSize);
			});
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<AuditEvent[]> GetAllAuditEventsAsync() 
		{
            return System.Threading.Tasks.Task.Run<AuditEvent[]>(() => {
				return this.GetAllAuditEvents();
			});
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<AuditPolicy[]> GetAuditPoliciesAsync(System.String uri) 
		{
            return System.Threading.Tasks.Task.Run<AuditPolicy[]>(() => {
				return this.GetAuditPolicies(uri);
			});
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteAuditPoliciesAsync(System.Int32[] ids) 
		{
            // The underlying call returns nothing, so the non-generic Task only signals completion
            // or failure.
            return System.Threading.Tasks.Task.Run(() => {
				this.DeleteAuditPolicies(ids);
			});
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<AuditPolicy[]> UpdateAuditPoliciesAsync(AuditPolicy[] auditPolicies) 
		{
            return System.Threading.Tasks.Task.Run<AuditPolicy[]>(() => {
				return this.UpdateAuditPolicies(auditPolicies);
			});
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<System.Int32> SearchAuditCountAsync(AuditSearchCriteria criteria) 
		{
            return System.Threading.Tasks.Task.Run<System.Int32>(() => {
				return this.SearchAuditCount(criteria);
			});
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteAuditPolicyAsync(System.Int32 id) 
		{
            return System.Threading.Tasks.Task.Run(() => {
				this.DeleteAuditPolicy(id);
			});
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<AuditPolicy> UpdateAuditPolicyAsync(AuditPolicy auditPolicy) 
		{
            return System.Threading.Tasks.Task.Run<AuditPolicy>(() => {
				return this.UpdateAuditPolicy(auditPolicy);
			});
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public AuditInfo[] SearchAudit(AuditSearchCriteria criteria, System.Int32 page, System.Int32 pageSize) {
            // Reading CompositeService can create the composite on this call, so the first request
            // also decides which implementation serves all later ones.
            return this.CompositeService.SearchAudit(criteria, page, pageSize);
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public AuditEvent[] GetAllAuditEvents() {
            return this.CompositeService.GetAllAuditEvents();
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public AuditPolicy[] GetAuditPolicies(System.String uri) 
		{
            return this.CompositeService.GetAuditPolicies(uri);
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void DeleteAuditPolicies(System.Int32[] ids) 
		{
            // Like the other composite-backed calls, this passes the argument straight through,
            // and the composite decides how the ids are sent.
            this.CompositeService.DeleteAuditPolicies(ids);
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public AuditPolicy[] UpdateAuditPolicies(AuditPolicy[] auditPolicies) {
            return this.CompositeService.UpdateAuditPolicies(auditPolicies);
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchAuditCount", ResponseElementName="searchAuditCountResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public System.Int32 SearchAuditCount(AuditSearchCriteria criteria) 
		{
            // Invoke returns the deserialized response parts, and the element mapped to "return"
            // is at index 0. A null there makes the unboxing cast to Int32 throw.
            object[] results = this.Invoke("SearchAuditCount", new object[] { criteria });
            return ((System.Int32)(results[0]));
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteAuditPolicy", ResponseElementName="deleteAuditPolicyResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteAuditPolicy(System.Int32 id) 
		{
            // Only the request is sent; the response carries no value, so the results array is
            // ignored.
            this.Invoke("DeleteAuditPolicy", new object[] { id });
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateAuditPolicy", ResponseElementName="updateAuditPolicyResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public AuditPolicy UpdateAuditPolicy(AuditPolicy auditPolicy) 
		{
            object[] results = this.Invoke("UpdateAuditPolicy", new object[] { auditPolicy });
            // The cast yields null if the response has no "return" element and throws
            // InvalidCastException if it holds another type.
            return ((AuditPolicy)(results[0]));
        }

		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal IAuditCompositeService CompositeService
		{
			// This cast throws InvalidCastException if the object built by CompositeAPI does not
			// implement IAuditCompositeService.
			get { return (IAuditCompositeService)this.CompositeAPI; }
		}

		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			get 
			{
				// Once an instance is cached, Is5X is not checked again until ResetCompositeAPI
				// clears the field.
				if(this._CompositeAPI != null) return this._CompositeAPI; 
                // Is5X picks which implementation is constructed; each receives this proxy as its
                // constructor argument.
                if (this.Is5X)
                {
                    this._CompositeAPI = new AuditCompositeService2(this);
                }
                else
				{
					this._CompositeAPI = new AuditCompositeService1(this); 
				}
				
				return this._CompositeAPI;
			}
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI
		{
			// Reads the field rather than the property, so checking this never creates a
			// composite.
			get { return _CompositeAPI != null; }
		}
	
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI()
		{
			// When nothing has been created there is nothing to dispose. Clearing the field after
			// Dispose makes the next CompositeAPI read re-evaluate Is5X and build a new instance.
			if(this._CompositeAPI == null) return;
			this._CompositeAPI.Dispose();
			this._CompositeAPI = null;
		}
	}
}
