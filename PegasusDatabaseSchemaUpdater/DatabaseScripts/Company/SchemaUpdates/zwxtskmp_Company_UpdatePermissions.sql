-- Permissions of table [zwxtskmp]: the roles get no grants beyond their membership.
SELECT ''
