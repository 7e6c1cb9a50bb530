/*
 * Implements a unique-name descriptor in two modes. Built from a metaclass and a name, it stands
 * alone and lazily draws a random uin. Built from another descriptor, it wraps that origin: its
 * uin is "ref:" plus the origin's uin, and metaclass, name, identity, equality and hash all come
 * from the origin. A static random source and a static set of issued uins are shared by all
 * instances, so generated uins do not repeat within the process.
 */
using System;
using System.Collections.Generic;


using Elrevia.Together.OpenAPI3.Model.Elements;



namespace Elrevia.Together.OpenAPI3.Model.Utils.UniqueName {
	public class UniqueNameDescriptorAdapter : UniqueNameDescriptor, IComparable {



		public const string UIN_PREFIX_SOURCE = "source:";

		public const string UIN_PREFIX_PROJECT = "project:";

		public const string UIN_PREFIX_DESIGN = "design:";

		public const string UIN_PREFIX_REFERENCE = "ref:";



		public const string UIN_DOMAIN_LINK = "link:";

		public const string UIN_DOMAIN_NODE = "node:";



		private string mMetaclass;

		private string mName;

		private UniqueNameDescriptor mOrigin = null;



		private string mstrUin = null;

		/// <summary>
		/// Seeded from the current tick count and shared by every instance; access happens under
		/// the msIssuedUins lock.
		/// </summary>
		private static Random msRandom = new Random((int)Convert.ToInt64(DateTime.Now.Ticks));

		/// <summary>
		/// Every uin generated so far, used to reject repeats.
		/// </summary>
		private static HashSet<string> msIssuedUins = new HashSet<string>();



		public UniqueNameDescriptorAdapter(string sMetaclass, string sName) {

			// Null inputs become empty strings, so getMetaclass and getName never return null for
			// a standalone adapter.
			mMetaclass = (sMetaclass == null ? "" : sMetaclass);

			mName = (sName == null ? "" : sName);

			mOrigin = null;

		}



		public UniqueNameDescriptorAdapter(UniqueNameDescriptor objOrigin) {

			// objOrigin must be non-null, because its uin is read immediately.
			mOrigin = objOrigin;

			mstrUin = (UIN_PREFIX_REFERENCE + objOrigin.getUin());

		}



		public virtual int CompareTo(object obj) {

			// Every adapter compares equal to any object, so sorting keeps no meaningful order
			// between them.
			return 0;

		}



		public virtual string getUin() {

			// Wrapping adapters already have a uin from the constructor, so only standalone ones
			// generate one here.
			if (mstrUin == null) {

				// Generated once and cached. A value that was already issued is drawn again.
				lock (msIssuedUins) {
					do {
						// Values are "U" followed by 0 to 213412411; HashSet.Add returns false on
						// a repeat, which forces another draw.
						mstrUin = ("U" + msRandom.Next(213412412).ToString());
					} while (!msIssuedUins.Add(mstrUin));
				}

			}

			return mstrUin;

		}



		public virtual object getIdentityObject() {

			if (mOrigin != null) {

				return mOrigin.getIdentityObject();

			}

			return null;

		}



		public virtual object getIdentityObjectKey() {

			if (mOrigin != null) {

				return mOrigin.getIdentityObjectKey();

			}

			return null;

		}



		public virtual int getPriority() {

			return 100;

		}



		public override string ToString() {

			return "UniqueNameDescriptorAdapter";

		}



		public virtual string getMetaclass() {

			if (mOrigin != null) {

				return mOrigin.getMetaclass();

			}

			return mMetaclass;

		}



		public virtual string getName() {

			if (mOrigin != null) {

				return mOrigin.getName();

			}

			return mName;

		}



		public virtual int getAutoSourceId() {

			return -1;

		}



		public virtual void ClearUinCache() {

		}



		/// <summary>
		/// Adapters without an origin are equal only to themselves, which matches the
		/// identity-based hash below.
		/// </summary>
		public override bool Equals(object obj) {

			UniqueNameDescriptorAdapter test = obj as UniqueNameDescriptorAdapter;

			// Two wrapping adapters are equal when their origins are equal.
			bool result = ReferenceEquals(this, obj) || ((mOrigin != null)

				&& (test != null)

				&& (mOrigin.Equals(test.mOrigin)));

			return result;

		}



		public override int GetHashCode() {

			// Standalone adapters use identity hashing, and wrapping ones use the origin's hash,
			// matching Equals.
			if (mOrigin == null) {

				return base.GetHashCode();

			}



			return mOrigin.GetHashCode();

		}



		public virtual bool IsReference() {

			return (mOrigin != null);

		}



		public virtual string getLanguage() {

			return null;

		}



		public virtual string getParentUin() {

			return null;

		}



		public virtual string getElementKind() {

			return "model";

		}



		public virtual string getOriginUin() {

			return (mOrigin == null ? null : mOrigin.getUin());

		}



		public virtual bool isCompatibleWith(UniqueNameDescriptor parallelDescriptor) {

			return true;

		}



	}

}
