-- Permissions of table [wpnpy]: the roles get no grants beyond their membership.
SELECT ''
