-- Permissions of table [lsegm]: the roles get no grants beyond their membership.
SELECT ''
