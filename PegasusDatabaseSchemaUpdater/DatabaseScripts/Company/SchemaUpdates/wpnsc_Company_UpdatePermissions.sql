-- Permissions of table [wpnsc]: the roles get no grants beyond their membership.
SELECT ''
