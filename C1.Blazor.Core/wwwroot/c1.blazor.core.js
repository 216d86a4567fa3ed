// The browser half of C1.Blazor.Core: the functions its components call through JS interop.
(function () {
    'use strict';

    var navigationKeys = ['ArrowUp', 'ArrowDown', 'ArrowLeft', 'ArrowRight', 'PageUp', 'PageDown', 'Home', 'End'];

    function viewport(scrollable) {
        return [scrollable.scrollLeft, scrollable.scrollTop, scrollable.clientWidth, scrollable.clientHeight];
    }

    window.C1ScrollViewer = {
        // [scrollLeft, scrollTop, clientWidth, clientHeight]
        getViewport: viewport,

        // Reports every scroll and resize of the scrollable element, and the keys and text typed
        // into the hidden input, to the viewer's callback object.
        init: function (scrollable, content, topHeader, leftHeader, topLeftHeader, hiddenInput, jsOnScroll, dotNetRef) {
            var report = function () {
                dotNetRef.invokeMethodAsync.apply(dotNetRef, ['OnScrollViewerScroll'].concat(viewport(scrollable)));
            };
            scrollable.addEventListener('scroll', report, { passive: true });
            new ResizeObserver(report).observe(scrollable);

            hiddenInput.addEventListener('keydown', function (e) {
                // The input is fixed to the window, so these keys would scroll the page; the
                // viewer's KeyDown handler does the navigation instead.
                if (navigationKeys.indexOf(e.key) >= 0) e.preventDefault();
                dotNetRef.invokeMethodAsync('OnScrollViewerKeyDownAsync', e.key, e.code, e.location, e.repeat,
                    e.ctrlKey, e.shiftKey, e.altKey, e.metaKey);
            });
            hiddenInput.addEventListener('input', function () {
                dotNetRef.invokeMethodAsync('OnScrollViewerInputAsync', hiddenInput.value);
                hiddenInput.value = '';
            });
        },

        // Sets each offset that is given.
        setScroll: function (scrollable, x, y) {
            if (x !== null && x !== undefined) scrollable.scrollLeft = x;
            if (y !== null && y !== undefined) scrollable.scrollTop = y;
        }
    };

    window.C1View = {
        // Returns whether the element took the focus.
        focus: function (element, selectAll, preventScroll) {
            if (!element || !element.focus) return false;
            element.focus({ preventScroll: !!preventScroll });
            if (selectAll && element.select) element.select();
            return document.activeElement === element;
        }
    };

    window.C1Icon = {
        // [x, y, width, height] of the path, measured in a hidden svg.
        getPathBoundingBox: function (pathData) {
            var ns = 'http://www.w3.org/2000/svg';
            var svg = document.createElementNS(ns, 'svg');
            svg.setAttribute('style', 'position:absolute;width:0;height:0;visibility:hidden');
            var path = document.createElementNS(ns, 'path');
            path.setAttribute('d', pathData);
            svg.appendChild(path);
            document.body.appendChild(svg);
            try {
                var box = path.getBBox();
                return [box.x, box.y, box.width, box.height];
            } finally {
                document.body.removeChild(svg);
            }
        }
    };
})();
