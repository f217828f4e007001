-- Permissions of table [chead]: the roles get no grants beyond their membership.
SELECT ''
