-- Permissions of table [cdisc]: the roles get no grants beyond their membership.
SELECT ''
