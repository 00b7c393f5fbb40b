#!/usr/bin/env bash
# Stand-in for the advert server (an ad service, not rebuilt): serves this folder's advert list
# ad.txt and its images over plain HTTP on 127.0.0.1:8080, the program's ADUrl setting.
exec python3 -m http.server 8080 --bind 127.0.0.1 --directory "$(dirname "$0")"
