/*
 * Plain data objects for address-book entries: Contact holds an id, names, up to four numbers, a
 * source, a shared flag and a tenant, and Contacts is a typed CollectionBase list of them.
 */
using System;
using System.Collections;



namespace Elmenia.APIDLL
{
	public class Contacts : CollectionBase
	{
		public Contacts(){}
		public void Add(Contact obj) {		   
			this.List.Add(obj);
		}			
		/// <summary>
		/// Casts the stored object, throwing ArgumentOutOfRangeException for a bad index.
		/// </summary>
		public Contact Item(int Index) {		   
			return ((Contact)this.List[Index]);
		}
	}

	public class Contact
	{
		/// <summary>
		/// String fields start empty rather than null, so getters return "" until a caller stores
		/// null.
		/// </summary>
		private string id = "";
		private string displayName = "";
		private string companyName = "";
		private string contactNum1 = "";
		private string contactNum2 = "";
		private string contactNum3 = "";
		private string contactNum4 = "";
		/// <summary>
		/// Enum field with no initializer, so it holds the enum's zero value until set; isShared
		/// likewise starts false.
		/// </summary>
		private ContactSouces dataSource;
		private bool isShared;
		private string tenant = "";



		public Contact()
		{

		}

		public string ID
		{
			get { return id;}
			set { id = value; }
		}

		public string DisplayName
		{
			get { return displayName;}
			set { displayName = value; }
		}

		public string CompanyName
		{
			get { return companyName;}
			set { companyName = value; }
		}

		public string ContactNum1
		{
			get { return contactNum1;}
			set { contactNum1 = value; }
		}

		public string ContactNum2
		{
			get { return contactNum2;}
			set { contactNum2 = value; }
		}

		public string ContactNum3
		{
			get { return contactNum3;}
			set { contactNum3 = value; }
		}

		public string ContactNum4
		{
			get { return contactNum4;}
			set { contactNum4 = value; }
		}

		public ContactSouces  DataSource
		{
			get { return dataSource;}
			set { dataSource = value; }
		}

		public bool IsShared
		{
			get { return isShared;}
			set { isShared = value; }
		}

		public string Tenant
		{
			get { return tenant;}
			set { tenant = value; }
		}



	}
}
