// Stands in for AndroidX.Core (ContextCompat, ResourcesCompat, ActivityCompat, FileProvider,
// PackageInfoCompat, NotificationCompat), AndroidX.DrawerLayout and AndroidX.SwipeRefreshLayout:
// the compat helpers hand on to the stand-in's Android classes; a drawer layout keeps which
// drawers are open and tells its listeners; a swipe-refresh layout raises Refresh when pulled.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id, context.Theme);

        public static int GetColor(Context context, int id) => context.Resources.GetColor(id, context.Theme);
    }

    /// <summary>Shares a file of the app through a content uri of the provider's authority.</summary>
    public class FileProvider : ContentProvider
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            // The uri carries the whole escaped absolute path and any file is accepted in this
            // stub, unlike AndroidX, which maps the path through the roots configured for the
            // provider and throws IllegalArgumentException for a file outside them.
            var uri = Android.Net.Uri.Parse($"content://{authority}/{Uri.EscapeDataString(file.AbsolutePath)}");
            ContentResolver.Serve(uri, file.AbsolutePath);
            return uri;
        }
    }
}

namespace Android.Content
{
    public abstract class ContentProvider : Java.Lang.Object
    {
    }
}

namespace AndroidX.Core.Content.PM
{
    public static class PackageInfoCompat
    {
        public static long GetLongVersionCode(PackageInfo info) => info.LongVersionCode;
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id, theme);
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public interface IOnRequestPermissionsResultCallback : IJavaObject
        {
            void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults);
        }

        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
            => activity.RequestPermissions(permissions, requestCode);
    }

    public class NotificationCompat
    {
        public abstract class Style : Java.Lang.Object
        {
            internal abstract void Apply(Notification notification);
        }

        public class BigTextStyle : Style
        {
            string text;

            public BigTextStyle BigText(string cs)
            {
                text = cs;
                return this;
            }

            internal override void Apply(Notification notification) => notification.BigText = text;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();
            Style style;

            public Builder(Context context, string channelId) => notification.ChannelId = channelId;

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                notification.SmallIcon = icon;
                return this;
            }

            public Builder SetStyle(Style style)
            {
                this.style = style;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Builder SetOngoing(bool ongoing)
            {
                notification.Ongoing = ongoing;
                return this;
            }

            /// <summary>
            /// The arguments are ignored and nothing reaches the notification in this stub, unlike
            /// AndroidX, where this sets the progress bar shown in the notification.
            /// </summary>
            public Builder SetProgress(int max, int progress, bool indeterminate) => this;

            public Notification Build()
            {
                style?.Apply(notification);
                return notification;
            }
        }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public enum DrawerLockMode
    {
        Unlocked = 0,
        LockedClosed = 1,
        LockedOpen = 2
    }

    public class DrawerLayout : ViewGroup
    {
        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs(View drawerView) => DrawerView = drawerView;

            public View DrawerView { get; }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs(View drawerView) => DrawerView = drawerView;

            public View DrawerView { get; }
        }

        public class DrawerSlideEventArgs : EventArgs
        {
            public DrawerSlideEventArgs(View drawerView, float slideOffset)
            {
                DrawerView = drawerView;
                SlideOffset = slideOffset;
            }

            public View DrawerView { get; }
            public float SlideOffset { get; }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height, int gravity) : base(width, height) => Gravity = gravity;

            public int Gravity { get; set; }
        }

        readonly Dictionary<int, bool> open = new Dictionary<int, bool>();
        readonly Dictionary<int, int> lockModes = new Dictionary<int, int>();
        readonly Dictionary<int, View> drawers = new Dictionary<int, View>();

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;
        public event EventHandler<DrawerSlideEventArgs> DrawerSlide;

        static int Side(int gravity) => (gravity & (int)GravityFlags.End) == (int)GravityFlags.End ? (int)GravityFlags.End : (int)GravityFlags.Start;

        /// <summary>The child laid out on that side, else a view that stands for that drawer.</summary>
        View Drawer(int side)
        {
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt(i).LayoutParameters is LayoutParams lp && Side(lp.Gravity) == side)
                    return GetChildAt(i);
            // With no child on that side this stub makes up a FrameLayout, so opening or closing
            // still raises the events, unlike AndroidX, which throws IllegalArgumentException when
            // no drawer has that gravity.
            if (!drawers.TryGetValue(side, out var view))
                drawers[side] = view = new Android.Widget.FrameLayout(Context);
            return view;
        }

        public bool IsDrawerOpen(int drawerGravity) => open.TryGetValue(Side(drawerGravity), out var isOpen) && isOpen;

        public int GetDrawerLockMode(int edgeGravity) => lockModes.TryGetValue(Side(edgeGravity), out var mode) ? mode : (int)DrawerLockMode.Unlocked;

        /// <summary>Locking closed closes an open drawer, locking open opens it, as on Android.</summary>
        public void SetDrawerLockMode(int lockMode, int edgeGravity)
        {
            lockModes[Side(edgeGravity)] = lockMode;
            if (lockMode == (int)DrawerLockMode.LockedClosed)
                CloseDrawer(edgeGravity);
            else if (lockMode == (int)DrawerLockMode.LockedOpen)
                OpenDrawer(edgeGravity);
        }

        public void OpenDrawer(int gravity)
        {
            var side = Side(gravity);
            if (IsDrawerOpen(side))
                return;
            open[side] = true;
            var view = Drawer(side);
            // Both events fire at once here, unlike AndroidX, which animates the drawer and
            // reports slide offsets and the opened state as it moves.
            DrawerSlide?.Invoke(this, new DrawerSlideEventArgs(view, 1f));
            DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(view));
        }

        public void CloseDrawer(int gravity)
        {
            var side = Side(gravity);
            if (!IsDrawerOpen(side))
                return;
            open[side] = false;
            var view = Drawer(side);
            DrawerSlide?.Invoke(this, new DrawerSlideEventArgs(view, 0f));
            DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(view));
        }

        public void CloseDrawers()
        {
            CloseDrawer((int)GravityFlags.Start);
            CloseDrawer((int)GravityFlags.End);
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>
        /// An empty body in this stub, unlike AndroidX, where this moves the refresh spinner's
        /// start and end positions.
        /// </summary>
        public void SetProgressViewOffset(bool scale, int start, int end)
        {
        }

        /// <summary>A pull down: the layout shows it refreshes and raises Refresh.</summary>
        public void PerformRefresh()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}
